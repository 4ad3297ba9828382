/*
 * Declares the soft start settings: an enable flag, the coverage that says when it applies, a ramp
 * limit and a voltage level.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingSoftStart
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
