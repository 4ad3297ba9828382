/*
 * Selects internal or external voltage sensing; External has the value 0, so it is the enum's
 * default value.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum VoltageSense
  {
    [Command("INTernal")]
    Internal = 1,
    [Command("EXTernal")]
    External = 0,
  }
}
