/*
 * Groups measurement access for the load. Measure takes a time interval. The Query methods return
 * results either for a given loading level (synchronous pulse, synchronous step, OCP and OPP) or
 * with no level (battery and last reading). Scope capture, loading history, standard history and
 * real-time readings are reached through four child interfaces exposed as read-only properties.
 */
using Ivi.Driver;
using Dorletix.DLSeries;
namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesMeasurement
  {
    void Measure( double timeInterval );
    SynchronousPulseMeasurementResult QuerySynchronousPulse( LoadingLevel loadingLevel );
    VoltageCurrentResult[] QuerySynchronousStep( LoadingLevel loadingLevel);
    OCPTestResult QueryOCP( LoadingLevel loadingLevel );
    OPPTestResult QueryOPP( LoadingLevel loadingLevel );
    BatteryTestResult QueryBattery();
    VoltageCurrentResult QueryLast();
    IDLSeriesMeasurementScope Scope
    { get; }
    IDLSeriesMeasurementLoadingHistory LoadingHistory
    { get; }
    IDLSeriesMeasurementStandardHistory StandardHistory
    { get; }
    IDLSeriesMeasurementRealTime RealTime
    { get; }
    }
  }
