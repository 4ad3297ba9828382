namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks a driver method. Lock says whether the method takes the driver lock, and
    /// SuppressPollInstrumentErrors whether it skips the instrument error poll. It only carries
    /// metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DriverMethodAttribute : Attribute
    {
        public Boolean Lock { get; set; } = true;

        public Boolean SuppressPollInstrumentErrors { get; set; }
    }
}
