using System;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// Digital ports, measurements, scope and histories. The stand-in answers a
    /// query with what was last written under its header, so each test writes the data first.
    /// </summary>
    public class MeasurementTests : StandInTest
    {
        [Fact]
        public void DigitalPortsReadBackWhatWasSet()
        {
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesDigitalPort1 port1 = driver.Digital.Port1;
                IDLSeriesDigitalPort2 port2 = driver.Digital.Port2;
                port1.Mode = DigitalMode.Output;
                port1.State = DigitalOutputLevel.High;
                port2.Mode = DigitalMode.Bidirectional;
                Assert.Equal((DigitalMode.Output, DigitalOutputLevel.High), (port1.Mode, port1.State));
                // Port 2's State is never written, and both sessions are expected to report it as
                // Low.
                Assert.Equal((DigitalMode.Bidirectional, DigitalOutputLevel.Low), (port2.Mode, port2.State));
            }

            DLSeries live = Open();
            // Level is read from the DIO:PORTn:LEV header, apart from State; one reply uses 1 and
            // the other LOW, so both the numeric and the word form must parse.
            live.System.WriteString("DIO:PORT1:LEV 1;DIO:PORT2:LEV LOW\n");
            Assert.Equal((DigitalOutputLevel.High, DigitalOutputLevel.Low), (live.Digital.Port1.Level, live.Digital.Port2.Level));
        }

        [Fact]
        public void MeasurementsParseTheInstrumentsReplies()
        {
            DLSeries driver = Open();
            IDLSeriesMeasurement measurement = driver.Measurement;
            measurement.Measure(0.5);
            driver.System.WriteString("MEAS:COMM 12.5,1.25\n");
            // MEAS:REAL holds all five values for QueryAll, while each quantity property reads its
            // own sub-header, so both paths are written with matching numbers.
            driver.System.WriteString("MEAS:REAL 12,2,24,0.5,6;MEAS:REAL:VOLT 12;MEAS:REAL:CURR 2;MEAS:REAL:POW 24;MEAS:REAL:COND 0.5;MEAS:REAL:RES 6\n");
            // Lines written under FIRS and then APND come back as successive entries, here two
            // step results in that order.
            driver.System.WriteString("MEAS:SYNC:PULS 1,2,3,4,5;MEAS:SYNC:STEP:FIRS 99.57,0.04;MEAS:SYNC:STEP:APND 50.12,0.08\n");
            // The OCP reply has a space after its second field and is still expected to read as
            // completed; the battery reply's leading 4 is expected to read as Completed.
            driver.System.WriteString("MEAS:OCP 1,1 ,87.5;MEAS:OPP 0,1.0,90;MEAS:BATT 4,2.5,11.5,95\n");

            VoltageCurrentResult last = measurement.QueryLast();
            Assert.Equal((12.5, 1.25), (last.Voltage, last.Current));
            IDLSeriesMeasurementRealTime realTime = measurement.RealTime;
            RealTimeMeasurementResult all = realTime.QueryAll();
            Assert.Equal((12d, 2d, 24d, 0.5, 6d), (all.Voltage, all.Current, all.Power, all.Conductance, all.Resistance));
            Assert.Equal((12d, 2d, 24d, 0.5, 6d), (realTime.Voltage, realTime.Current, realTime.Power, realTime.Conductance, realTime.Resistance));
            SynchronousPulseMeasurementResult pulse = measurement.QuerySynchronousPulse(LoadingLevel.LevelB);
            Assert.Equal((1d, 2d, 3d, 4d, 5d), (pulse.Voltage, pulse.Current, pulse.Power, pulse.Conductance, pulse.Resistance));
            VoltageCurrentResult[] steps = measurement.QuerySynchronousStep(LoadingLevel.LevelA);
            Assert.Equal(new[] { (99.57, 0.04), (50.12, 0.08) }, Array.ConvertAll(steps, step => (step.Voltage, step.Current)));
            // Repeated under de-DE, where a comma is the decimal mark; an equal result shows that
            // 99.57 is not read through the current culture.
            Assert.Equal(steps, InGermanCulture(() => measurement.QuerySynchronousStep(LoadingLevel.LevelA)));
            OCPTestResult ocp = measurement.QueryOCP(LoadingLevel.LevelA);
            Assert.Equal((true, true, 87.5), (ocp.DataAvailable, ocp.Completed, ocp.HighestCurrent));
            OPPTestResult opp = measurement.QueryOPP(LoadingLevel.LevelB);
            Assert.Equal((false, false, 90d), (opp.DataAvailable, opp.Completed, opp.HighestPower));
            BatteryTestResult battery = measurement.QueryBattery();
            Assert.Equal((BatteryTestResultStatus.Completed, 2.5, 11.5, 95d), (battery.Status, battery.CurrentTripped, battery.VoltageTripped, battery.Efficiency));

            // A simulated session sends nothing, so each query returns its type's default value or
            // an empty array, even after Measure.
            IDLSeriesMeasurement simulated = Simulated().Measurement;
            simulated.Measure(0.5);
            Assert.Equal(default(VoltageCurrentResult), simulated.QueryLast());
            Assert.Equal(default(RealTimeMeasurementResult), simulated.RealTime.QueryAll());
            Assert.Equal(0, simulated.RealTime.Voltage);
            Assert.Empty(simulated.QuerySynchronousStep(LoadingLevel.LevelA));
            Assert.Equal(default(BatteryTestResult), simulated.QueryBattery());
            Assert.Equal(default(OCPTestResult), simulated.QueryOCP(LoadingLevel.LevelB));
        }

        [Fact]
        public void ScopeCapturesAndTriggers()
        {
            // Scope and trigger settings set on either kind of session must read back unchanged
            // after Start and Stop.
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesMeasurementScope scope = driver.Measurement.Scope;
                scope.Bandwidth = 1000;
                scope.CaptureInterval = 0.001;
                scope.Trigger.Mode = ScopeTriggerMode.VoltageFalling;
                scope.Trigger.VoltageLevel = 11.5;
                scope.Trigger.CurrentLevel = 2.5;
                scope.Trigger.Position = 0.25;
                scope.Trigger.Step = 3;
                scope.Start(SweepRunMode.Single);
                scope.Stop();
                Assert.Equal((1000d, 0.001), (scope.Bandwidth, scope.CaptureInterval));
                Assert.Equal((ScopeTriggerMode.VoltageFalling, 11.5, 2.5, 0.25, 3), (scope.Trigger.Mode, scope.Trigger.VoltageLevel, scope.Trigger.CurrentLevel, scope.Trigger.Position, scope.Trigger.Step));
            }

            DLSeries live = Open();
            // Status 3 is expected to read as SingleCaptureCompleted, and the two data lines
            // become two voltage and current samples in order.
            live.System.WriteString("MEAS:SCOP:STAT 3;MEAS:SCOP:DATA:FIRS 12.0,1.5;MEAS:SCOP:DATA:APND 11.9,1.6\n");
            Assert.Equal(ScopeCaptureStatus.SingleCaptureCompleted, live.Measurement.Scope.Status);
            Assert.Equal(new[] { (12.0, 1.5), (11.9, 1.6) }, Array.ConvertAll(live.Measurement.Scope.QueryData(), sample => (sample.Voltage, sample.Current)));

            IDLSeriesMeasurementScope simulated = Simulated().Measurement.Scope;
            // With no instrument, the simulated scope reports that it is stopped with no data and
            // returns an empty sample array.
            Assert.Equal(ScopeCaptureStatus.StoppedNoData, simulated.Status);
            Assert.Empty(simulated.QueryData());
        }

        [Fact]
        public void HistoriesCollectAndReturnTheirData()
        {
            DLSeries driver = Open();
            IDLSeriesMeasurementStandardHistory standard = driver.Measurement.StandardHistory;
            IDLSeriesMeasurementLoadingHistory loading = driver.Measurement.LoadingHistory;
            // IsRunning follows the start and stop calls on the live session.
            standard.StartDataCollection();
            Assert.True(standard.IsRunning);
            standard.StopDataCollection();
            Assert.False(standard.IsRunning);
            driver.System.WriteString("MEAS:HIST:STAN:STAR 2026-12-14 09:00:00;MEAS:HIST:STAN:END 2026-12-14 10:00:00;MEAS:HIST:STAN:SPAN 3600\n");
            // Each reply line of three numbers becomes one entry of maximum, average and minimum,
            // e.g. 12.5,12,11.5 gives (12.5, 12, 11.5).
            driver.System.WriteString("MEAS:HIST:STAN:DATA:FIRS 12.5,12,11.5;MEAS:HIST:STAN:DATA:APND 2,1.5,1\n");
            // The loading history uses single headers: RUN 1 makes IsRunning true, and its one
            // DATA line gives one entry.
            driver.System.WriteString("MEAS:HIST:LOAD:RUN 1;MEAS:HIST:LOAD:STAR 2026-12-14 09:30:00;MEAS:HIST:LOAD:END 2026-12-14 09:45:00;MEAS:HIST:LOAD:SPAN 900;MEAS:HIST:LOAD:DATA 30,20,10\n");

            // Start and End are read from year-month-day text with a 24-hour time, and Span as a
            // plain number, 3600 for the hour between them.
            Assert.Equal((new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 14, 10, 0, 0), 3600d), (standard.Start, standard.End, standard.Span));
            Assert.Equal(new[] { (12.5, 12d, 11.5), (2d, 1.5, 1d) }, Array.ConvertAll(standard.QueryData(2, 0, 2.5, HistoryDataKind.LoadingVoltage), entry => (entry.Maximum, entry.Average, entry.Minimum)));
            // Under de-DE, the decimal comma and the day-before-month order must not change what
            // QueryData returns.
            Assert.Equal(standard.QueryData(2, 0, 2.5, HistoryDataKind.LoadingVoltage), InGermanCulture(() => standard.QueryData(2, 0, 2.5, HistoryDataKind.LoadingVoltage)));
            Assert.True(loading.IsRunning);
            Assert.Equal((new DateTime(2026, 12, 14, 9, 30, 0), new DateTime(2026, 12, 14, 9, 45, 0), 900d), (loading.Start, loading.End, loading.Span));
            Assert.Equal(new[] { (30d, 20d, 10d) }, Array.ConvertAll(loading.QueryData(1, 0, 1, HistoryDataKind.LoadingPower), entry => (entry.Maximum, entry.Average, entry.Minimum)));

            IDLSeriesMeasurementStandardHistory simulated = Simulated().Measurement.StandardHistory;
            simulated.StartDataCollection();
            simulated.StopDataCollection();
            Assert.True(simulated.IsRunning);
            // The simulated history has no times or span, so it reports DateTime.MinValue twice, a
            // zero span and no data entries.
            Assert.Equal((DateTime.MinValue, DateTime.MinValue, 0d), (simulated.Start, simulated.End, simulated.Span));
            Assert.Empty(simulated.QueryData(2, 0, 1, HistoryDataKind.LoadingCurrent));
        }
    }
}
