using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public interface IDLSeriesLoadingSoftStart
  {
    bool Enabled
    { get; set; }
    SoftStartCoverage Coverage
    { get; set; }
    double RampLimit
    { get; set; }
    double VoltageLevel
    { get; set; }
	}
}
