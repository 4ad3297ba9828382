/*
 * Marks whether something is optional or required in a session.
 */
namespace MindWorks.Nimbus
{
    internal enum UsedInSession
    {
        Optional,

        Required
    }
}
