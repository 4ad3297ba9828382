namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// What a driver knows of its session: the resource and options it was opened with, and the
    /// instrument's identity once it is known.
    /// </summary>
    internal sealed class DriverSession
    {
        public DriverSession(String resourceName, InitOptions initOptions)
        {
            ResourceName = resourceName;
            InitOptions = initOptions;
        }

        public String ResourceName { get; }

        public InitOptions InitOptions { get; }

        public String InstrumentManufacturer { get; set; }

        public String InstrumentModel { get; set; }

        public String InstrumentFirmwareRevision { get; set; }
    }
}
