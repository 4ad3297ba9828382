/*
 * Declares the status byte enable register as a settable short and its event register as read-only
 * flags.
 */
using MindWorks.Nimbus;
using Ivi.Driver;


namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesStatusStatusByte
  {
    short EnableRegister
    { get; set; }
    StatusByteFlags EventRegister
    { get; }
  }
}
