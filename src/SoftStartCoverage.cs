/*
 * Chooses when soft start applies, On or Always, each with its command string.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum SoftStartCoverage
  {
    [Command("ON")]
    On = 0,
    [Command("ALWAYS")]
    Always = 1,
  }
}
