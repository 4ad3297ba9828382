/*
 * Lists scope trigger conditions: none, loading level A or B, loading switched on or off, a step
 * on A or B, and rising or falling edges of voltage or current.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum ScopeTriggerMode
  {
    [Command("NONE")]
    None = 0,
    [Command("A")]
    LevelA = 1,
    [Command("B")]
    LevelB = 2,
    [Command("ON")]
    LoadingOn = 3,
    [Command("OFF")]
    LoadingOff = 4,
    [Command("STEPA")]
    StepA = 5,
    [Command("STEPB")]
    StepB = 6,
    [Command("VRISING")]
    VoltageRising = 7,
    [Command("VFALLING")]
    VoltageFalling = 8,
    /// <summary>
    /// Current edges use an A prefix in their command strings, while voltage edges use a V.
    /// </summary>
    [Command("ARISING")]
    CurrentRising = 9,
    [Command("AFALLING")]
    CurrentFalling = 10,
  }
}
