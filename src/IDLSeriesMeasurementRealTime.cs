/*
 * Declares instantaneous readings of conductance, current, power, resistance and voltage, each
 * read-only, plus QueryAll, which returns all of them in one result.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesMeasurementRealTime
  {
    double Conductance
    { get; }
    double Current
    { get; }
    double Power
    { get; }
    double Resistance
    { get; }
    double Voltage
    { get; }
    RealTimeMeasurementResult QueryAll();
  }
}
