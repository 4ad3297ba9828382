namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks a driver event. Lock says whether the event takes the driver lock, and
    /// SuppressPollInstrumentErrors whether it skips the instrument error poll. It only carries
    /// metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public sealed class DriverEventAttribute : Attribute
    {
        public Boolean Lock { get; set; } = true;

        public Boolean SuppressPollInstrumentErrors { get; set; }
    }
}
