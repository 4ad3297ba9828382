namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks the class that names the driver's instrument families. It only carries metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InstrumentFamiliesAttribute : Attribute
    {
    }
}
