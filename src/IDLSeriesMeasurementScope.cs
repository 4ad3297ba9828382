/*
 * Declares scope capture. Bandwidth and capture interval are settings. Start takes a single or
 * continuous run mode, and Stop halts the capture. Status reports the capture state, and QueryData
 * returns voltage and current samples. Trigger conditions live in a second interface reached
 * through the Trigger property.
 */
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesMeasurementScope
  {
    double Bandwidth
    { get; set; }
    double CaptureInterval
    { get; set; }
    VoltageCurrentResult[] QueryData();
    void Start( SweepRunMode runMode );
    void Stop();
    ScopeCaptureStatus Status
    { get; }
    IDLSeriesMeasurementScopeTrigger Trigger
    { get; }
    }
  
  public partial interface IDLSeriesMeasurementScopeTrigger
    {
    double CurrentLevel
    { get; set; }
    double Position
    { get; set; }
    int Step
    { get; set; }
    double VoltageLevel
    { get; set; }
  
    /// <summary>
    /// Picks one ScopeTriggerMode value; the level, position and step properties above are set
    /// alongside it.
    /// </summary>
    ScopeTriggerMode Mode
    { get; set; }
    }
  }
