using System;
using System.Threading;
using Dorletix.DLSeries.StandIn;
using Ivi.Driver;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// Opening and closing sessions, identity, operation settings and utility.
    /// </summary>
    public class SessionTests : StandInTest
    {
        [Fact]
        public void OpensSocketAndSerialSessionsAndRefusesCallsAfterClose()
        {
            // ID query on and reset off, so the RHF value written right after opening reads back
            // as 3.
            DLSeries socket = Keep(new DLSeries(Resource, true, false));
            socket.System.WriteString("SOUR:COMM:RHF 3\n");
            Assert.Equal(3, socket.Loading.RhfFactor);

            DLSeries serial = Keep(new DLSeries(SerialResource(), true, true, "QueryInstrStatus=true"));
            Assert.Equal("DL215", serial.Identity.InstrumentModel);
            Assert.Equal(0, serial.Loading.RhfFactor);

            // Two sessions with the same AppDomain lock key can be open at once; the second is
            // disposed while the first stays open.
            DLSeries locked = new DLSeries(Resource, false, false, LockType.AppDomain, "key", string.Empty);
            Keep(new DLSeries(Resource, false, false, LockType.AppDomain, "key", string.Empty)).Dispose();
            locked.Close();
            // After Close, member access and a second Close throw ObjectDisposedException, while
            // Dispose after Close is expected not to throw.
            Assert.Throws<ObjectDisposedException>(() => locked.Loading);
            Assert.Throws<ObjectDisposedException>(() => locked.Close());
            locked.Dispose();
        }

        [Fact]
        public void IdQueryAcceptsOnlyDlAndThreeDigits()
        {
            // Each model breaks the rule of DL plus three digits: four digits, two digits, lower
            // case, another prefix.
            foreach (string model in new[] { "DL2150", "DL21", "dl215", "XL215" })
            {
                using (InstrumentStandIn other = new InstrumentStandIn(0, model))
                {
                    Assert.Throws<IdQueryFailedException>(() => new DLSeries("TCPIP0::127.0.0.1::" + other.Port + "::SOCKET", true, false));
                    new DLSeries("TCPIP0::127.0.0.1::" + other.Port + "::SOCKET", false, false).Dispose();
                }
            }
        }

        [Fact]
        public void IdentityComesFromTheInstrumentAndTheDriver()
        {
            IIviDriverIdentity identity = Open().Identity;
            Assert.Equal("Dorletix", identity.InstrumentManufacturer);
            Assert.Equal("DL215", identity.InstrumentModel);
            Assert.Equal("1.00", identity.InstrumentFirmwareRevision);
            Assert.Equal("DLSeries", identity.Identifier);
            Assert.Equal(new[] { "DL215" }, identity.GetSupportedInstrumentModels());

            IIviComponentIdentity component = Simulated();
            Assert.Contains("DL215", component.Description);
            Assert.Equal("Dorletix", component.Vendor);
            Assert.Equal("1.0.0.0", component.Revision);
        }

        [Fact]
        public void OperationSettingsFollowTheOptionsAndTheirSetters()
        {
            // Options mix true, false, 0 and 1; DriverSetup takes the rest of the string, so
            // Trace=1 ends up inside it rather than as an option of its own.
            IIviDriverOperation operation = Open("QueryInstrStatus=true, Cache=false, RangeCheck=0, DriverSetup=Model=DL215, Trace=1").DriverOperation;
            Assert.True(operation.QueryInstrumentStatus);
            Assert.False(operation.Cache || operation.RangeCheck || operation.Simulate);
            Assert.Equal("Model=DL215, Trace=1", operation.DriverSetup);
            Assert.Equal(Resource, operation.IOResourceDescriptor);
            operation.Cache = true;
            operation.RangeCheck = true;
            operation.QueryInstrumentStatus = false;
            Assert.True(operation.Cache && operation.RangeCheck && !operation.QueryInstrumentStatus);

            // simulation on a live session sends nothing, and turning it off talks to the instrument again
            DLSeries driver = (DLSeries)operation;
            operation.Simulate = true;
            driver.Loading.RhfFactor = 7;
            operation.InvalidateAllAttributes();
            // After invalidating, the simulated read returns 0, not the 7 set a line earlier.
            Assert.Equal(0, driver.Loading.RhfFactor);
            driver.Loading.RhfFactor = 7;
            operation.Simulate = false;
            Assert.Equal(0, driver.Loading.RhfFactor);

            // A value of yes and a top-level Trace=true option are both refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new DLSeries(Resource, false, false, "Simulate=yes"));
            Assert.Throws<ArgumentException>(() => new DLSeries(Resource, false, false, "Trace=true"));
            // A session created with Simulate=true cannot turn simulation off.
            Assert.Throws<InvalidOperationException>(() => Simulated().DriverOperation.Simulate = false);
        }

        [Fact]
        public void UtilityResetsQueriesErrorsAndLocks()
        {
            DLSeries driver = Open();
            IIviDriverUtility utility = driver.Utility;
            driver.System.WriteString("SOUR:COMM:RHF 3\n");
            // Reset and ResetWithDefaults each bring the RHF value written before them back to 0.
            utility.Reset();
            Assert.Equal(0, driver.Loading.RhfFactor);
            driver.System.WriteString("SOUR:COMM:RHF 3\n");
            utility.ResetWithDefaults();
            Assert.Equal(0, driver.Loading.RhfFactor);

            driver.System.WriteString("12 volts\n");
            ErrorQueryResult error = utility.ErrorQuery();
            Assert.Equal((-100, "Command error"), (error.Code, error.Message));
            Assert.Equal(0, utility.ErrorQuery().Code);
            Assert.Throws<NotSupportedException>(() => utility.SelfTest());

            using (utility.Lock())
            {
                // While this thread holds the lock, a second thread waiting 50 ms times out, but
                // the holder itself can still set RhfFactor.
                Assert.IsType<TimeoutException>(OnOtherThread(() => utility.Lock(PrecisionTimeSpan.FromMilliseconds(50))));
                driver.Loading.RhfFactor = 2;
            }

            // Once the lock is released, the other thread gets it within 1000 ms; a null result
            // means nothing was thrown.
            Assert.Null(OnOtherThread(() => utility.Lock(PrecisionTimeSpan.FromMilliseconds(1000)).Dispose()));
        }

        /// <summary>
        /// Runs the action on a new thread, waits for it to end and returns the exception it threw,
        /// or null.
        /// </summary>
        private static Exception OnOtherThread(Action action)
        {
            Exception thrown = null;
            Thread thread = new Thread(() => thrown = Record.Exception(action));
            thread.Start();
            thread.Join();
            return thrown;
        }
    }
}
