using Ivi.Driver;

namespace Dorletix.DLSeries
{
  /// <summary>
  /// Open-circuit test settings for level B.
  /// </summary>
  public interface IDLSeriesLoadingLevelBOpen
  {
    double HoldTime
    { get; set; }
  }
}
