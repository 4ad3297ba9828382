/*
 * Lists three simulation modes; this driver's properties use LastValue.
 */
namespace MindWorks.Nimbus
{
    internal enum SimulationMode
    {
        Manual,

        ConstantValue,

        LastValue
    }
}
