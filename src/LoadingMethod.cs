/*
 * Lists how loading is applied: disabled, level A, level B, pulse or interleave, each with its
 * command string.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum LoadingMethod
  {
    [Command("DISabled")]
    Disabled = 0,
    [Command("A")]
    LevelA = 1,
    [Command("B")]
    LevelB = 2,
    [Command("PULSe")]
    Pulse = 3,
    /// <summary>
    /// Besides INTR, it lists INT and INTERLEAVE as additional responses for the same value.
    /// </summary>
    [Command("INTR", AdditionalResponses="INT,INTERLEAVE")]
    Interleave = 4,
  }
}
