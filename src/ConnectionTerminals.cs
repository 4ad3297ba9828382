/*
 * Pairs each connection terminal choice with its command text.
 */
namespace Dorletix.DLSeries
{
    using MindWorks.Nimbus;

    public enum ConnectionTerminals
    {
        [Command("FRONt")]
        Front,

        [Command("REAR")]
        Rear
    }
}
