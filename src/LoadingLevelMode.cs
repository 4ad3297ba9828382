/*
 * Lists the loading level modes, each paired with its command string. Short, Open, Table, Sweep
 * and OPP match the level B setting interfaces.
 */
using MindWorks.Nimbus;

namespace Dorletix.DLSeries
{
  public enum LoadingLevelMode
  {
    [Command("BASIC")]
    Basic = 0,
    [Command("SHORT")]
    Short = 1,
    [Command("OPEN")]
    Open = 2,
    [Command("TABLE")]
    Table = 3,
    [Command("ARBITRARY")]
    Arbitrary = 4,
    [Command("SWEEP")]
    Sweep = 5,
    [Command("OCP")]
    OCP = 6,
    [Command("OPP")]
    OPP = 7,
  }
}
