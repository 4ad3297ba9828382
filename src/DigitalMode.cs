/*
 * Pairs each digital port direction with its command text.
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum DigitalMode
    {
        [Command("INPut")]
        Input,

        [Command("OUTput")]
        Output,

        [Command("INOut")]
        Bidirectional
    }
}
