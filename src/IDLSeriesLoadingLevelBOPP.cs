/*
 * Declares the settable parameters of the level B OPP setting: start, end, period, minimum power,
 * recovery time, voltage trip and a single or continuous run mode.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingLevelBOPP
  {
    double End
    { get; set; }
    double MinimumPower
    { get; set; }
    
    SweepRunMode Mode
    { get; set; }
    
    double Period
    { get; set; }
    double RecoveryTime
    { get; set; }
    double Start
    { get; set; }
    double VoltageTrip
    { get; set; }
  }
}
