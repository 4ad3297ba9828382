/*
 * Declares the standard event enable register as a settable short and the event register as
 * read-only flags.
 */
using MindWorks.Nimbus;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesStatusStandardEvent
  {
    short EnableRegister
    { get; set; }
    StandardEventStatusFlags EventRegister
    { get; }
  }
}
