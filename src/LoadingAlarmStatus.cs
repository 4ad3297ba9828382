/*
 * Lists loading alarm conditions; each value except None is a distinct power of two, so several
 * alarms can be combined bitwise.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum LoadingAlarmStatus
  {
    None = 0,
    /// <summary>
    /// Only the first three alarms carry command strings, namely 0, 1 and 2.
    /// </summary>
    [Command("0")]
    ExcessiveVoltageTripped = 1,
    [Command("1")]
    HighTemperatureTripped = 2,
    [Command("2")]
    HighTemperatureWarning = 4,
    DCLoadFault = 16,
    HighVoltageWarning = 8,
    FanFailure = 32,
  }
}
