using System;
using System.Text;
using Ivi.Driver;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// System settings and direct I/O.
    /// </summary>
    public class SystemTests : StandInTest
    {
        [Fact]
        public void SystemSettingsReadBackWhatWasSet()
        {
            // A simulated clock reports a fixed date, and the German culture must not change it.
            Assert.Equal(new DateTime(2019, 11, 20), InGermanCulture(() => Simulated().System.DateTime));
            // Saving, recalling and saving the default state between setting and reading must
            // leave each setting as written, on either kind of session.
            foreach (DLSeries driver in new[] { Open(), Simulated() })
            {
                IDLSeriesSystem system = driver.System;
                system.DateTime = new DateTime(2026, 12, 14, 9, 5, 7);
                system.Terminals = ConnectionTerminals.Rear;
                system.VoltageSense = VoltageSense.External;
                system.TriggerSource = TriggerSource.Command;
                system.SaveState(2);
                system.RecallState(2);
                system.SaveDefaultState();
                Assert.Equal(new DateTime(2026, 12, 14, 9, 5, 7), system.DateTime);
                Assert.Equal(ConnectionTerminals.Rear, system.Terminals);
                Assert.Equal(VoltageSense.External, system.VoltageSense);
                Assert.Equal(TriggerSource.Command, system.TriggerSource);
            }

            IDLSeriesSystem live = Open().System;
            // The version is kept as the text written, 1999.0, and the simulated session below
            // reports 1999.0 as well.
            live.WriteString("SYST:VERS 1999.0\n");
            Assert.Equal("1999.0", live.ScpiVersion);
            live.IOTimeout = PrecisionTimeSpan.FromMilliseconds(1500);
            Assert.Equal(1500, live.IOTimeout.TotalMilliseconds);

            IDLSeriesSystem simulated = Simulated().System;
            Assert.Equal("1999.0", simulated.ScpiVersion);
            Assert.Equal(ConnectionTerminals.Front, simulated.Terminals);
            Assert.Equal(TriggerSource.Manual, simulated.TriggerSource);
            Assert.Equal(VoltageSense.Internal, simulated.VoltageSense);
        }

        [Fact]
        public void DirectIOTalksToTheInstrument()
        {
            IDLSeriesSystem system = Open().System;
            // The command goes in as a string and the query as bytes; ReadString returns the reply
            // with its trailing newline.
            system.WriteString("SOUR:COMM:RHF 4\n");
            system.WriteBytes(Encoding.ASCII.GetBytes("SOUR:COMM:RHF?\n"));
            Assert.Equal("4\n", system.ReadString());
            system.DirectIO.PrintfAndFlush("SOUR:COMM:RHF %0.15g;SOUR:COMM:RHF?\n", 1.0 / 3);
            Assert.Equal("0.333333333333333\n", Encoding.ASCII.GetString(system.ReadBytes()));
        }

        [Fact]
        public void IOMembersAreRefusedInSimulationAndNullDataEverywhere()
        {
            // Each I/O member, IOTimeout and DirectIO included, throws
            // OperationNotSupportedException in simulation.
            IDLSeriesSystem simulated = Simulated().System;
            Assert.Throws<OperationNotSupportedException>(() => simulated.IOTimeout);
            Assert.Throws<OperationNotSupportedException>(() => simulated.IOTimeout = PrecisionTimeSpan.FromMilliseconds(100));
            Assert.Throws<OperationNotSupportedException>(() => simulated.DirectIO);
            Assert.Throws<OperationNotSupportedException>(() => simulated.ReadBytes());
            Assert.Throws<OperationNotSupportedException>(() => simulated.ReadString());
            Assert.Throws<OperationNotSupportedException>(() => simulated.WriteBytes(new byte[1]));
            Assert.Throws<OperationNotSupportedException>(() => simulated.WriteString("*CLS\n"));

            DLSeries driver = Open();
            // Null data and null event lists are refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => driver.System.WriteBytes(null));
            Assert.Throws<ArgumentNullException>(() => driver.System.WriteString(null));
            Assert.Throws<ArgumentNullException>(() => driver.Status.ErrorQueue.SetEnabledEvents(null));
            Assert.Throws<ArgumentNullException>(() => driver.Status.ErrorQueue.AddEnabledEvents(null));
            Assert.Throws<ArgumentNullException>(() => driver.Status.ErrorQueue.RemoveEnabledEvents(null));
        }
    }
}
