/*
 * Declares one settable hold time for the level B open setting.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingLevelBOpen
  {
    double HoldTime
    { get; set; }
  }
}
