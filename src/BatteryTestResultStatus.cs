namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    /// <summary>
    /// NotAvailable is 0, so it is the value of an unset field.
    /// </summary>
    public enum BatteryTestResultStatus
    {
        [Command("0")]
        NotAvailable,

        [Command("1")]
        PartialResultsAvaillable,

        InvalidOnManualShutdown,

        InvalidOnTimeLimitReached,

        Completed
    }
}
