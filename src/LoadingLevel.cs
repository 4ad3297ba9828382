/*
 * Names the two loading levels, A and B, each tied to a one-letter command string.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum LoadingLevel
  {
    [Command("A")]
    LevelA = 0,
    [Command("B")]
    LevelB = 1,
  }
}
