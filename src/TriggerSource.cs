/*
 * Lists the trigger sources, manual, button, external or command, each with its command string.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum TriggerSource
  {
    [Command("MANual")]
    Manual = 0,
    [Command("BUTTon")]
    Button = 1,
    [Command("EXTernal")]
    External = 2,
    [Command("COMMAND")]
    Command = 3,
  }
}
