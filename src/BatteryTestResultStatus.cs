/*
 * Pairs each battery test result status with a numeric response text, "0" through "4".
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum BatteryTestResultStatus
    {
        [Command("0")]
        NotAvailable,

        [Command("1")]
        PartialResultsAvaillable,

        [Command("2")]
        InvalidOnManualShutdown,

        [Command("3")]
        InvalidOnTimeLimitReached,

        [Command("4")]
        Completed
    }
}
