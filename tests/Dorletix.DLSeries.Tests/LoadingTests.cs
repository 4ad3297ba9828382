/*
 * Sets values through the DLSeries loading interfaces and asserts that the same driver reads them
 * back, from the top-level loading settings down to the Level A and Level B modes, tables and
 * arbitrary steps. Drivers come from Open() and Simulated() on the StandInTest base. Most tests
 * run one body over both drivers in a loop. The operation, table and arbitrary tests check the two
 * separately, because the simulated driver answers some queries with values other than those set:
 * a fixed alarm status, no table entries and no arbitrary entries.
 */
using Ivi.Driver;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// Loading settings and operation, and the Level A and B modes. Each runs on the
    /// stand-in and in simulation; Level B gets other values than Level A so that a mix-up shows.
    /// Booleans are set true, then false: the stand-in answers 0 for a header it never received.
    /// </summary>
    public class LoadingTests : StandInTest
    {
        /// <summary>
        /// Every setting is written first and all are read back afterwards, so a getter that
        /// answered with another setting written later in the batch fails, not only one that loses
        /// its own value. All the numbers differ from one another, so two swapped headers cannot
        /// pass.
        /// </summary>
        [Fact]
        public void LoadingSettingsReadBackWhatWasSet()
        {
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesLoading loading = driver.Loading;
                loading.Method = LoadingMethod.Interleave;
                loading.VoltageTripLevel = 12.5;
                loading.RhfFactor = 0.25;
                loading.BatteryTest.TimeLimit = 3600;
                loading.BatteryTest.Voltage = 10.8;
                loading.PulseLimit.Count = 7;
                loading.SoftStart.Coverage = SoftStartCoverage.Always;
                loading.SoftStart.RampLimit = 1.5;
                loading.SoftStart.VoltageLevel = 2.5;
                IDLSeriesLoadingFilter filter = loading.Filter;
                filter.FallingCurrentFilter = 1.1;
                filter.FallingCurrentTimeFilter = 1.2;
                filter.RisingCurrentFilter = 1.3;
                filter.RisingCurrentTimeFilter = 1.4;

                Assert.Equal(LoadingMethod.Interleave, loading.Method);
                // Several settings are grouped in one tuple per assertion, so a failure message
                // shows the whole tuple rather than naming the member that differs.
                Assert.Equal((12.5, 0.25), (loading.VoltageTripLevel, loading.RhfFactor));
                Assert.Equal((3600, 10.8), (loading.BatteryTest.TimeLimit, loading.BatteryTest.Voltage));
                Assert.Equal(7, loading.PulseLimit.Count);
                Assert.Equal((SoftStartCoverage.Always, 1.5, 2.5), (loading.SoftStart.Coverage, loading.SoftStart.RampLimit, loading.SoftStart.VoltageLevel));
                Assert.Equal((1.1, 1.2, 1.3, 1.4), (filter.FallingCurrentFilter, filter.FallingCurrentTimeFilter, filter.RisingCurrentFilter, filter.RisingCurrentTimeFilter));

                // The true pass comes first, so a getter that always answers false, or a setter
                // that never reaches the target, fails at once; the false pass then catches a
                // getter stuck at true.
                foreach (bool enabled in new[] { true, false })
                {
                    loading.VoltageTripEnabled = enabled;
                    loading.BatteryTest.Enabled = enabled;
                    loading.PulseLimit.Enabled = enabled;
                    loading.SoftStart.Enabled = enabled;
                    filter.FallingCurrentFilterEnabled = enabled;
                    filter.FallingCurrentTimeFilterEnabled = enabled;
                    filter.RisingCurrentFilterEnabled = enabled;
                    filter.RisingCurrentTimeFilterEnabled = enabled;
                    // All eight flags are read only after all eight were written, so a write that
                    // lands on another flag's header shows up as a mismatch in one of them.
                    Assert.All(new[] { loading.VoltageTripEnabled, loading.BatteryTest.Enabled, loading.PulseLimit.Enabled, loading.SoftStart.Enabled, filter.FallingCurrentFilterEnabled, filter.FallingCurrentTimeFilterEnabled, filter.RisingCurrentFilterEnabled, filter.RisingCurrentTimeFilterEnabled }, value => Assert.Equal(enabled, value));
                }
            }
        }

        /// <summary>
        /// Only the driver from Open() gets the raw alarm command; the simulated driver is checked
        /// on its own further down, because its alarm status does not depend on anything the test
        /// sends.
        /// </summary>
        [Fact]
        public void LoadingOperationSetsStateAndReadsAlarms()
        {
            DLSeries driver = Open();
            IDLSeriesLoadingOperation operation = driver.Loading.Operation;
            operation.State = LoadingOperationState.Armed;
            // These three calls come after the state is set, and the assertion below still expects
            // Armed, so on this target none of them may change what State reads back.
            operation.Trigger();
            operation.Next(0.5);
            operation.Abort();
            // The raw SOUR:ALAR command, written through System.WriteString, sets the alarm value
            // the target answers with, so AlarmStatus is checked against a value the test chose;
            // the assertion expects it to read back as HighTemperatureWarning.
            driver.System.WriteString("SOUR:ALAR 4\n");
            Assert.Equal(LoadingOperationState.Armed, operation.State);
            Assert.Equal(LoadingAlarmStatus.HighTemperatureWarning, operation.AlarmStatus);

            IDLSeriesLoadingOperation simulated = Simulated().Loading.Operation;
            // A fresh simulated driver starts Off. After On is set and the same three calls are
            // made it still reads On, and it reports ExcessiveVoltageTripped although no alarm was
            // ever sent.
            Assert.Equal(LoadingOperationState.Off, simulated.State);
            simulated.State = LoadingOperationState.On;
            simulated.Trigger();
            simulated.Next(0.5);
            simulated.Abort();
            Assert.Equal(LoadingOperationState.On, simulated.State);
            Assert.Equal(LoadingAlarmStatus.ExcessiveVoltageTripped, simulated.AlarmStatus);
        }

        /// <summary>
        /// Level A and Level B get different modes (Sweep and OPP) and different numbers (1 to 7
        /// against 11 to 17), so a Level B property that wrote or read Level A's header makes one
        /// of the tuples fail.
        /// </summary>
        [Fact]
        public void LevelModesBasicOpenAndShortReadBackWhatWasSet()
        {
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesLoadingLevelA a = driver.Loading.LevelA;
                IDLSeriesLoadingLevelB b = driver.Loading.LevelB;
                a.Mode = LoadingLevelMode.Sweep;
                b.Mode = LoadingLevelMode.OPP;
                a.Basic.CurrentLimit = 1;
                a.Basic.VoltageLimit = 2;
                a.Basic.PowerLimit = 3;
                a.Basic.ResistanceLimit = 4;
                a.Basic.HoldTime = 5;
                b.Basic.CurrentLimit = 11;
                b.Basic.VoltageLimit = 12;
                b.Basic.PowerLimit = 13;
                b.Basic.ResistanceLimit = 14;
                b.Basic.HoldTime = 15;
                // Open and Short hold times are set after the Basic ones, so they must stay apart
                // from Basic.HoldTime (5 and 15) as well as from each other.
                a.Open.HoldTime = 6;
                a.Short.HoldTime = 7;
                b.Open.HoldTime = 16;
                b.Short.HoldTime = 17;

                Assert.Equal((LoadingLevelMode.Sweep, LoadingLevelMode.OPP), (a.Mode, b.Mode));
                Assert.Equal((1d, 2d, 3d, 4d, 5d), (a.Basic.CurrentLimit, a.Basic.VoltageLimit, a.Basic.PowerLimit, a.Basic.ResistanceLimit, a.Basic.HoldTime));
                Assert.Equal((11d, 12d, 13d, 14d, 15d), (b.Basic.CurrentLimit, b.Basic.VoltageLimit, b.Basic.PowerLimit, b.Basic.ResistanceLimit, b.Basic.HoldTime));
                Assert.Equal((6d, 7d, 16d, 17d), (a.Open.HoldTime, a.Short.HoldTime, b.Open.HoldTime, b.Short.HoldTime));

                foreach (bool enabled in new[] { true, false })
                {
                    a.Basic.CurrentLimitEnabled = enabled;
                    a.Basic.VoltageLimitEnabled = enabled;
                    a.Basic.PowerLimitEnabled = enabled;
                    a.Basic.ResistanceLimitEnabled = enabled;
                    // B's voltage-limit flag always gets the opposite of A's and is written after
                    // it. If both levels shared one flag, A's VoltageLimitEnabled would read
                    // !enabled and its check would fail.
                    b.Basic.VoltageLimitEnabled = !enabled;
                    Assert.All(new[] { a.Basic.CurrentLimitEnabled, a.Basic.VoltageLimitEnabled, a.Basic.PowerLimitEnabled, a.Basic.ResistanceLimitEnabled, !b.Basic.VoltageLimitEnabled }, value => Assert.Equal(enabled, value));
                }
            }
        }

        [Fact]
        public void LevelOcpAndOppSettingsReadBackWhatWasSet()
        {
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesLoadingLevelAOCP aOcp = driver.Loading.LevelA.OCP;
                IDLSeriesLoadingLevelBOCP bOcp = driver.Loading.LevelB.OCP;
                IDLSeriesLoadingLevelAOPP aOpp = driver.Loading.LevelA.OPP;
                IDLSeriesLoadingLevelBOPP bOpp = driver.Loading.LevelB.OPP;
                // The four groups get disjoint ranges, 1 to 6, 11 to 16, 21 to 26 and 31 to 36, so
                // a value read from the wrong level or from OCP instead of OPP is told apart by
                // its tens digit.
                aOcp.Start = 1;
                aOcp.End = 2;
                aOcp.MinimumCurrent = 3;
                aOcp.Period = 4;
                aOcp.RecoveryTime = 5;
                aOcp.VoltageTrip = 6;
                aOcp.Mode = SweepRunMode.Continuous;
                bOcp.Start = 11;
                bOcp.End = 12;
                bOcp.MinimumCurrent = 13;
                bOcp.Period = 14;
                bOcp.RecoveryTime = 15;
                bOcp.VoltageTrip = 16;
                aOpp.Start = 21;
                aOpp.End = 22;
                aOpp.MinimumPower = 23;
                aOpp.Period = 24;
                aOpp.RecoveryTime = 25;
                aOpp.VoltageTrip = 26;
                bOpp.Start = 31;
                bOpp.End = 32;
                bOpp.MinimumPower = 33;
                bOpp.Period = 34;
                bOpp.RecoveryTime = 35;
                bOpp.VoltageTrip = 36;
                bOpp.Mode = SweepRunMode.Continuous;

                Assert.Equal((1d, 2d, 3d, 4d, 5d, 6d), (aOcp.Start, aOcp.End, aOcp.MinimumCurrent, aOcp.Period, aOcp.RecoveryTime, aOcp.VoltageTrip));
                Assert.Equal((11d, 12d, 13d, 14d, 15d, 16d), (bOcp.Start, bOcp.End, bOcp.MinimumCurrent, bOcp.Period, bOcp.RecoveryTime, bOcp.VoltageTrip));
                Assert.Equal((21d, 22d, 23d, 24d, 25d, 26d), (aOpp.Start, aOpp.End, aOpp.MinimumPower, aOpp.Period, aOpp.RecoveryTime, aOpp.VoltageTrip));
                Assert.Equal((31d, 32d, 33d, 34d, 35d, 36d), (bOpp.Start, bOpp.End, bOpp.MinimumPower, bOpp.Period, bOpp.RecoveryTime, bOpp.VoltageTrip));
                // Only aOcp.Mode and bOpp.Mode are set. bOcp.Mode and aOpp.Mode are never written,
                // so the expected Single is what each driver reports for an untouched mode, and a
                // Continuous that leaked from the other level or from the other sweep kind would
                // show here.
                Assert.Equal((SweepRunMode.Continuous, SweepRunMode.Single), (aOcp.Mode, bOcp.Mode));
                Assert.Equal((SweepRunMode.Single, SweepRunMode.Continuous), (aOpp.Mode, bOpp.Mode));
            }
        }

        [Fact]
        public void LevelSweepSettingsReadBackWhatWasSet()
        {
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesLoadingLevelASweep a = driver.Loading.LevelA.Sweep;
                IDLSeriesLoadingLevelBSweep b = driver.Loading.LevelB.Sweep;
                a.Start = 1;
                a.End = 2;
                a.Dwell = 0.5;
                a.Steps = 10;
                a.Mode = SweepMode.Power;
                a.Type = SweepType.LogDual;
                b.Start = 11;
                b.End = 12;
                b.Dwell = 1.5;
                b.Steps = 20;
                b.Type = SweepType.Log;

                Assert.Equal((1d, 2d, 0.5, 10, SweepMode.Power, SweepType.LogDual), (a.Start, a.End, a.Dwell, a.Steps, a.Mode, a.Type));
                // b.Mode is never set and is expected as SweepMode.Current, so A's Power must not
                // reach Level B.
                Assert.Equal((11d, 12d, 1.5, 20, SweepMode.Current, SweepType.Log), (b.Start, b.End, b.Dwell, b.Steps, b.Mode, b.Type));
            }
        }

        /// <summary>
        /// Entries are checked only on the driver from Open(); the simulated driver, checked at the
        /// end, keeps no entries.
        /// </summary>
        [Fact]
        public void LevelTablesKeepTheirEntriesAndSettings()
        {
            DLSeries driver = Open();
            IDLSeriesLoadingLevelATable a = driver.Loading.LevelA.Table;
            IDLSeriesLoadingLevelBTable b = driver.Loading.LevelB.Table;
            // Entries go in through both overloads, two numbers or a TableEntry, and the
            // assertions expect all three back in the order they were appended.
            a.AppendFirstEntry(99.57, 0.04);
            a.AppendEntry(new TableEntry(50.12, 0.08));
            a.AppendEntry(15.08, 0.06);
            b.AppendFirstEntry(new TableEntry(1.0 / 3, 2));
            a.HoldTime = 1;
            a.PowerLevel = 2;
            a.VoltageLimit = 3;
            b.HoldTime = 11;
            b.PowerLevel = 12;
            b.VoltageLimit = 13;

            Assert.Equal(3, a.EntryCount);
            Assert.Equal(new[] { new TableEntry(99.57, 0.04), new TableEntry(50.12, 0.08), new TableEntry(15.08, 0.06) }, a.QueryEntries());
            // The same query run through InGermanCulture must give an equal list. German culture
            // writes decimals with a comma, so the entries read back must not depend on the
            // current culture's decimal separator.
            Assert.Equal(a.QueryEntries(), InGermanCulture(a.QueryEntries));
            Assert.Equal(1, b.EntryCount);
            // The expected entry holds 0.333333333333333, fifteen significant digits of 1.0 / 3,
            // so the value read back is compared against that rounding and not against 1.0 / 3
            // itself.
            Assert.Equal(new[] { new TableEntry(0.333333333333333, 2) }, b.QueryEntries());
            Assert.Equal((1d, 2d, 3d, 11d, 12d, 13d), (a.HoldTime, a.PowerLevel, a.VoltageLimit, b.HoldTime, b.PowerLevel, b.VoltageLimit));

            DLSeries simulated = Simulated();
            // The simulated driver drops the appended entry and reports no entries. Level A's
            // table hold time is never set and reads 0, while Level B keeps the 4 it was given.
            simulated.Loading.LevelA.Table.AppendFirstEntry(1, 2);
            simulated.Loading.LevelB.Table.HoldTime = 4;
            Assert.Equal(0, simulated.Loading.LevelA.Table.EntryCount);
            Assert.Empty(simulated.Loading.LevelA.Table.QueryEntries());
            Assert.Equal((0d, 4d), (simulated.Loading.LevelA.Table.HoldTime, simulated.Loading.LevelB.Table.HoldTime));
        }

        [Fact]
        public void LevelArbitraryStepsKeepTheirEntries()
        {
            DLSeries driver = Open();
            IDLSeriesLoadingLevelAArbitrary a = driver.Loading.LevelA.Arbitrary;
            IDLSeriesLoadingLevelBArbitrary b = driver.Loading.LevelB.Arbitrary;
            // first and third set different constant fields and second sets none, so the
            // comparisons below cover entries both with and without each field.
            ArbitraryEntry first = new ArbitraryEntry(ArbitraryStepMode.Basic, 0.5) { ContantCurrent = 2.5, ConstantResistance = 8 };
            ArbitraryEntry second = new ArbitraryEntry(ArbitraryStepMode.Open, 1);
            ArbitraryEntry third = new ArbitraryEntry(ArbitraryStepMode.Short, 2) { ConstantPower = 3, ConstantVoltage = 12 };
            a.AppendFirstEntry(first);
            a.AppendEntry(second);
            // The same first entry goes into both levels at a different position in each, so B's
            // list must show third before first while A keeps exactly its two entries.
            b.AppendFirstEntry(third);
            b.AppendEntry(first);

            Assert.Equal(2, a.EntryCount);
            Assert.Equal(new[] { first, second }, a.QueryEntries());
            Assert.Equal(new[] { first, second }, InGermanCulture(a.QueryEntries));
            Assert.Equal(2, b.EntryCount);
            Assert.Equal(new[] { third, first }, b.QueryEntries());

            DLSeries simulated = Simulated();
            // As with tables, the simulated driver keeps no arbitrary entries after an append.
            simulated.Loading.LevelB.Arbitrary.AppendFirstEntry(first);
            Assert.Equal(0, simulated.Loading.LevelB.Arbitrary.EntryCount);
            Assert.Empty(simulated.Loading.LevelB.Arbitrary.QueryEntries());
        }
    }
}
