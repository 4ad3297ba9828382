/*
 * Lists the loading operation states Off, Armed, On and Tripped with their command strings.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum LoadingOperationState
  {
    [Command("OFF")]
    Off = 0,
    [Command("ARMED")]
    Armed = 1,
    [Command("ON")]
    On = 2,
    [Command("TRIPPED")]
    Tripped = 3,
  }
}
