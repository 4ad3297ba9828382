/*
 * Declares one settable hold time for the level B short setting.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingLevelBShort
  {
    double HoldTime
    { get; set; }
  }
}
