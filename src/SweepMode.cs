/*
 * Selects whether a sweep steps current or power.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum SweepMode
  {
    [Command("CURRENT")]
    Current = 0,
    [Command("POWER")]
    Power = 1,
  }
}
