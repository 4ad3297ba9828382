/*
 * Pairs each arbitrary step mode with its command text.
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum ArbitraryStepMode
    {
        [Command("BASIC")]
        Basic,

        [Command("OPEN")]
        Open,

        [Command("SHORT")]
        Short
    }
}
