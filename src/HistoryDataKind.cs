/*
 * Pairs each kind of loading history data with a short command code.
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum HistoryDataKind
    {
        [Command("LV")]
        LoadingVoltage,

        [Command("LA")]
        LoadingCurrent,

        [Command("W")]
        LoadingPower,

        [Command("LS")]
        LoadingConductance
    }
}
