/*
 * Declares control of a loading run: reading and setting its state, triggering, aborting, stepping
 * with Next over an interval, and reading the alarm status.
 */
using MindWorks.Nimbus;
using Ivi.Driver;

namespace Dorletix.DLSeries
{
  public partial interface IDLSeriesLoadingOperation
  {
    void Abort();
    LoadingAlarmStatus AlarmStatus
    { get; }
    void Next( double interval );
    void Trigger();
    LoadingOperationState State
    { get; set; }
  }
}
