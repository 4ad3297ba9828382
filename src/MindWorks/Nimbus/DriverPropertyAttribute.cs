namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks a driver property. Lock says whether the property takes the driver lock, and
    /// SuppressPollInstrumentErrors whether it skips the instrument error poll. It only carries
    /// metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DriverPropertyAttribute : Attribute
    {
        public Boolean Lock { get; set; } = true;

        public Boolean SuppressPollInstrumentErrors { get; set; }
    }
}
