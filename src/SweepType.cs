/*
 * Selects a linear or a log sweep type, each also in a dual variant, with hyphenated command
 * strings.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum SweepType
  {
    [Command("LINEAR")]
    Linear = 0,
    [Command("LINEAR-DUAL")]
    LinearDual = 1,
    [Command("LOG")]
    Log = 2,
    [Command("LOG-DUAL")]
    LogDual = 3,
  }
}
