using System.Linq;
using Ivi.Driver;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// Status and the error queue, simulation, and the error paths that the driver rests on.
    /// </summary>
    public class StatusTests : StandInTest
    {
        [Fact]
        public void StatusRegistersAndErrorQueue()
        {
            DLSeries driver = Open();
            IDLSeriesStatus status = driver.Status;
            status.StandardEvent.EnableRegister = 60;
            status.StatusByte.EnableRegister = 32;
            // Under IEEE 488.2, 33 is 32 + 1, the command error and operation complete bits, and
            // 36 is 32 + 4, the standard event summary and error queue bits; the enable registers
            // written above must read back unchanged.
            driver.System.WriteString("*ESR 33;*STB 36\n");
            Assert.Equal((60, 32), (status.StandardEvent.EnableRegister, status.StatusByte.EnableRegister));
            Assert.Equal(StandardEventStatusFlags.CommandError | StandardEventStatusFlags.OperationComplete, status.StandardEvent.EventRegister);
            Assert.Equal(StatusByteFlags.ErrorQueue | StatusByteFlags.StandardEventStatus, status.StatusByte.EventRegister);
            status.Preset();
            status.SetOperationComplete();
            status.WaitForOperationComplete();
            status.WaitToContinue();

            IDLSeriesStatusErrorQueue queue = status.ErrorQueue;
            // Enabled events are given as comma-separated codes; after these three calls, -100 and
            // -300 remain enabled.
            queue.SetEnabledEvents("-100,-200");
            queue.AddEnabledEvents("-300");
            queue.RemoveEnabledEvents("-200");
            // Five invalid commands queue five -100 errors, taken two by QueryNext, one by
            // QueryNextCode and the last two by QueryAllCodes, so the next call finds the queue
            // empty and returns only 0.
            driver.System.WriteString("1;2;3;4;5\n");
            Assert.Equal(5, queue.Count);
            Assert.Equal((-100, "Command error"), (queue.QueryNext().Code, queue.QueryNext().Message));
            Assert.Equal(-100, queue.QueryNextCode());
            Assert.Equal(new[] { -100, -100 }, queue.QueryAllCodes());
            Assert.Equal(new[] { 0 }, queue.QueryAllCodes());
            driver.System.WriteString("#1;#2\n");
            Assert.Equal(new[] { (-100, "Command error"), (-100, "Command error") }, queue.QueryAll().Select(error => (error.Code, error.Message)));
            // An empty queue still yields one entry: code 0 with the message "No error.".
            Assert.Equal(new[] { (0, "No error.") }, queue.QueryAll().Select(error => (error.Code, error.Message)));
            driver.System.WriteString("#1\n");
            // Clear empties the queue, which still holds the error from #1.
            status.Clear();
            Assert.Equal(0, queue.Count);
            Assert.Equal(0, queue.QueryNextCode());
        }

        [Fact]
        public void SimulationOpensNothingAndRefusesRealIO()
        {
            DLSeries driver = Simulated();
            Assert.True(driver.DriverOperation.Simulate);
            Assert.Equal("TCPIP0::127.0.0.1::1::SOCKET", driver.DriverOperation.IOResourceDescriptor);
            Assert.Equal(("Dorletix", "DL215"), (driver.Identity.InstrumentManufacturer, driver.Identity.InstrumentModel));
            // A simulated session starts with a current limit of 0, the limit enabled and loading
            // disabled.
            Assert.Equal(0, driver.Loading.LevelA.Basic.CurrentLimit);
            Assert.True(driver.Loading.LevelA.Basic.CurrentLimitEnabled);
            Assert.Equal(LoadingMethod.Disabled, driver.Loading.Method);

            IDLSeriesStatus status = driver.Status;
            status.StandardEvent.EnableRegister = 12;
            // In simulation, Clear leaves the enable register at 12; only Reset, below, sets it to
            // 0.
            status.Clear();
            status.WaitForOperationComplete();
            Assert.Equal(12, status.StandardEvent.EnableRegister);
            Assert.Equal(StandardEventStatusFlags.None, status.StandardEvent.EventRegister);
            Assert.Equal(StatusByteFlags.None, status.StatusByte.EventRegister);
            // An empty simulated queue answers in the same forms as an empty live one: a count of
            // 0 and a single code 0.
            Assert.Equal(0, status.ErrorQueue.Count);
            Assert.Equal(new[] { 0 }, status.ErrorQueue.QueryAllCodes());
            Assert.Equal(0, status.ErrorQueue.QueryNext().Code);
            Assert.Equal(0, status.ErrorQueue.QueryAll().Single().Code);

            driver.Utility.Reset();
            Assert.Equal(0, status.StandardEvent.EnableRegister);
        }

        [Fact]
        public void RepliesThatCannotBeParsedAreUnexpectedResponses()
        {
            DLSeries driver = Open();
            // Each malformed first entry for level A must make QueryEntries throw
            // UnexpectedResponseException instead of returning partial entries.
            foreach (string entry in new[] { "Basic,0.5,CC=x", "Basic,0.5,XX=1", "Basic,0.5,CC", "Pulse,0.5", "Basic,slow", "Basic" })
            {
                driver.System.WriteString("SOUR:LVLA:ARB:FIRS " + entry + "\n");
                Assert.Throws<UnexpectedResponseException>(() => driver.Loading.LevelA.Arbitrary.QueryEntries());
            }

            // Step modes and keys are matched regardless of case, and an entry with no key=value
            // part, such as short,1, is accepted.
            driver.System.WriteString("SOUR:LVLB:ARB:FIRS BASIC,0.5,cc=2;SOUR:LVLB:ARB:APND short,1\n");
            Assert.Equal(new[] { ArbitraryStepMode.Basic, ArbitraryStepMode.Short }, driver.Loading.LevelB.Arbitrary.QueryEntries().Select(entry => entry.StepMode));

            // Each reply has either a field that isn't a number or a field count the reader
            // refuses, e.g. three values where synchronous steps come in voltage and current
            // pairs.
            driver.System.WriteString("SOUR:LVLB:TABL:POIN:FIRS 12;SOUR:LVLA:TABL:POIN:FIRS 12,x;MEAS:SYNC:STEP 1,2,3;MEAS:SCOP:DATA 1\n");
            Assert.Throws<UnexpectedResponseException>(() => driver.Loading.LevelB.Table.QueryEntries());
            Assert.Throws<UnexpectedResponseException>(() => driver.Loading.LevelA.Table.QueryEntries());
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.QuerySynchronousStep(LoadingLevel.LevelA));
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.Scope.QueryData());

            // Dates not in the expected form, history data whose count isn't a multiple of three,
            // and a non-number each raise UnexpectedResponseException.
            driver.System.WriteString("MEAS:HIST:STAN:STAR yesterday;MEAS:HIST:LOAD:END 25:99;MEAS:HIST:STAN:DATA 1,2;MEAS:HIST:LOAD:DATA 1,x,3\n");
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.StandardHistory.Start);
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.LoadingHistory.End);
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.StandardHistory.QueryData(1, 0, 1, HistoryDataKind.LoadingVoltage));
            Assert.Throws<UnexpectedResponseException>(() => driver.Measurement.LoadingHistory.QueryData(1, 0, 1, HistoryDataKind.LoadingVoltage));
        }

        [Fact]
        public void InstrumentErrorsAreRaisedByTheNextCallWhenStatusIsQueried()
        {
            DLSeries driver = Open("QueryInstrStatus=true");
            driver.System.WriteString("12 volts\n");
            // With QueryInstrStatus on, the next call finds the queued error and throws with its
            // code and message, yet the setting it sent still took effect.
            InstrumentStatusException error = Assert.Throws<InstrumentStatusException>(() => driver.Loading.RhfFactor = 2);
            Assert.Equal((-100, "Command error"), (error.Code, error.InstrumentMessage));
            Assert.Equal(2, driver.Loading.RhfFactor);

            // With the status query off, the same error stays in the queue and the call succeeds.
            driver.DriverOperation.QueryInstrumentStatus = false;
            driver.System.WriteString("12 volts\n");
            Assert.Equal(2, driver.Loading.RhfFactor);
            Assert.Equal(1, driver.Status.ErrorQueue.Count);
        }
    }
}
