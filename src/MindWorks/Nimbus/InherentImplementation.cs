namespace MindWorks.Nimbus
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Ivi.Driver;

    /// <summary>
    /// The IVI inherent behaviour: identity, operation settings, utility functions and Close. The
    /// driver calls these under its own lock and disposed check.
    /// </summary>
    internal sealed class InherentImplementation
    {
        private readonly Driver driver;

        public InherentImplementation(Driver driver)
        {
            this.driver = driver;
        }

        private InitOptions Options
        {
            get { return driver.Session.InitOptions; }
        }

        private Assembly DriverAssembly
        {
            get { return driver.GetType().Assembly; }
        }

        public IIviDriverOperation DriverOperation
        {
            get { return (IIviDriverOperation)driver; }
        }

        public IIviDriverIdentity Identity
        {
            get { return (IIviDriverIdentity)driver; }
        }

        public IIviDriverUtility Utility
        {
            get { return (IIviDriverUtility)driver; }
        }

        public String Description
        {
            get { return DriverAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? String.Empty; }
        }

        public String Vendor
        {
            get { return DriverAssembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? String.Empty; }
        }

        public String Revision
        {
            get { return DriverAssembly.GetName().Version.ToString(); }
        }

        public String Identifier
        {
            get { return driver.GetType().Name; }
        }

        public String InstrumentManufacturer
        {
            get
            {
                QueryIdentity();
                return driver.Session.InstrumentManufacturer;
            }
        }

        public String InstrumentModel
        {
            get
            {
                QueryIdentity();
                return driver.Session.InstrumentModel;
            }
        }

        public String InstrumentFirmwareRevision
        {
            get
            {
                QueryIdentity();
                return driver.Session.InstrumentFirmwareRevision;
            }
        }

        /// <summary>
        /// No IVI class specification covers electronic loads, so the driver complies with none.
        /// </summary>
        public Int32 SpecificationMajorVersion
        {
            get { return 0; }
        }

        public Int32 SpecificationMinorVersion
        {
            get { return 0; }
        }

        public String LogicalName
        {
            get { return String.Empty; }
        }

        public String IOResourceDescriptor
        {
            get { return driver.Session.ResourceName; }
        }

        public String DriverSetup
        {
            get { return Options.DriverSetup; }
        }

        public Boolean Cache
        {
            get { return Options.CacheEnabled; }
            set { Options.CacheEnabled = value; }
        }

        public Boolean QueryInstrumentStatus
        {
            get { return Options.QueryInstrumentStatusEnabled; }
            set { Options.QueryInstrumentStatusEnabled = value; }
        }

        public Boolean RangeCheck
        {
            get { return Options.RangeCheckEnabled; }
            set { Options.RangeCheckEnabled = value; }
        }

        public Boolean Simulate
        {
            get
            {
                return Options.SimulationEnabled;
            }

            set
            {
                if (!value && driver.IO == null)
                {
                    throw new InvalidOperationException("Simulation cannot be turned off: the driver was opened without an I/O session.");
                }

                Options.SimulationEnabled = value;
            }
        }

        public String[] GetSupportedInstrumentModels()
        {
            return DriverAssembly.GetTypes()
                .Select(type => type.GetCustomAttribute<InstrumentModelsAttribute>())
                .Where(attribute => attribute != null)
                .SelectMany(attribute => attribute.Models)
                .ToArray();
        }

        /// <summary>
        /// The driver belongs to no IVI class, so it has no class group capabilities.
        /// </summary>
        public String[] GetGroupCapabilities()
        {
            return new String[0];
        }

        public void InvalidateAllAttributes()
        {
            driver.ClearCache();
        }

        /// <summary>
        /// The driver keeps no interchangeability state, so there is nothing to reset.
        /// </summary>
        public void ResetInterchangeCheck()
        {
        }

        /// <summary>
        /// Reads the oldest entry of the instrument's error queue, a reply such as
        /// -100,"Command error".
        /// </summary>
        public ErrorQueryResult ErrorQuery()
        {
            if (Options.SimulationEnabled)
            {
                return new ErrorQueryResult(0, "No error.");
            }

            driver.IO.FormattedIO.PrintfAndFlush("SYST:ERR?\n");
            String reply = driver.IO.FormattedIO.ReadLine();
            Int32 comma = reply.IndexOf(',');
            Int32 code;
            if (comma < 0 || !Int32.TryParse(reply.Substring(0, comma), out code))
            {
                throw ErrorService.UnexpectedResponse("Unexpected error query response: " + reply);
            }

            return new ErrorQueryResult(code, reply.Substring(comma + 1).Trim().Trim('"'));
        }

        /// <summary>
        /// Resets the instrument, and forgets the values that simulation kept.
        /// </summary>
        public void Reset()
        {
            if (!Options.SimulationEnabled)
            {
                driver.IO.FormattedIO.PrintfAndFlush("*RST\n");
            }

            driver.ClearCache();
        }

        /// <summary>
        /// The driver has no setup of its own to apply after a reset.
        /// </summary>
        public void ResetWithDefaults()
        {
            Reset();
        }

        /// <summary>
        /// The driver has no output of its own to put in a quiescent state.
        /// </summary>
        public void Disable()
        {
        }

        public IIviDriverLock Lock()
        {
            return driver.AcquireLock();
        }

        public IIviDriverLock Lock(PrecisionTimeSpan maxTime)
        {
            return driver.AcquireLock(TimeSpan.FromMilliseconds(maxTime.TotalMilliseconds));
        }

        public void Close()
        {
            driver.CloseSession();
        }

        /// <summary>
        /// Fills the session's identity from *IDN? ("manufacturer,model,serial,firmware"), or in
        /// simulation from the driver's first supported model, the first time it is needed.
        /// </summary>
        internal void QueryIdentity()
        {
            using (driver.AcquireLock())
            {
                DriverSession session = driver.Session;
                if (session.InstrumentModel != null)
                {
                    return;
                }

                if (Options.SimulationEnabled)
                {
                    session.InstrumentManufacturer = Vendor;
                    session.InstrumentModel = GetSupportedInstrumentModels()[0];
                    session.InstrumentFirmwareRevision = "Simulated";
                    return;
                }

                driver.IO.FormattedIO.PrintfAndFlush("*IDN?\n");
                String reply = driver.IO.FormattedIO.ReadLine();
                String[] fields = reply.Split(',');
                if (fields.Length != 4)
                {
                    throw ErrorService.UnexpectedResponse("Unexpected *IDN? response: " + reply);
                }

                session.InstrumentManufacturer = fields[0];
                session.InstrumentModel = fields[1];
                session.InstrumentFirmwareRevision = fields[3];
            }
        }
    }
}
