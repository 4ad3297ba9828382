using Ivi.Driver;

namespace Dorletix.DLSeries
{
  /// <summary>
  /// Short-circuit test settings for level B.
  /// </summary>
  public interface IDLSeriesLoadingLevelBShort
  {
    double HoldTime
    { get; set; }
  }
}
