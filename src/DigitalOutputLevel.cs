/*
 * Pairs each digital output level with a numeric command text and an accepted word response.
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum DigitalOutputLevel
    {
        [Command("0", AdditionalResponses = "LOW")]
        Low,

        [Command("1", AdditionalResponses = "HIGH")]
        High
    }
}
