/*
 * Lists scope capture states. The command string of each value is its own number written as text,
 * from 0 to 5. The names separate stopped, single and continuous captures, and say whether data is
 * present.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum ScopeCaptureStatus
  {
    [Command("0")]
    StoppedNoData = 0x0,
    [Command("1")]
    StoppedWithData = 0x1,
    [Command("2")]
    SingleCaptureInProgress = 0x2,
    [Command("3")]
    SingleCaptureCompleted = 0x3,
    [Command("4")]
    ContinuousCaptureInProgressNoData = 0x4,
    [Command("5")]
    ContinuousCaptureInProgressWithData = 0x5,
  }
}
