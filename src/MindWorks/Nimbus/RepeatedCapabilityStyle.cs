/*
 * Lists the two ways a repeated capability can be styled.
 */
namespace MindWorks.Nimbus
{
    internal enum RepeatedCapabilityStyle
    {
        Parameter,

        Selector
    }
}
