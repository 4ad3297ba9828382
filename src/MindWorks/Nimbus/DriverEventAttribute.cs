namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks a driver event. SuppressPollInstrumentErrors says whether it skips the instrument
    /// error poll. It only carries metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public sealed class DriverEventAttribute : Attribute
    {
        public Boolean SuppressPollInstrumentErrors { get; set; }
    }
}
