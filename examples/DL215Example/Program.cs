using System;
using Dorletix.DLSeries;
using Ivi.Driver;

namespace DL215Example
{
    /// <summary>
    /// Opens a DL215, prints its identity, sets and reads back a few Level A settings and prints
    /// the error queue. Usage: DL215Example &lt;resource&gt; [options], for example
    /// DL215Example TCPIP0::127.0.0.1::5025::SOCKET, or DL215Example x Simulate=true.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DL215Example <resource> [options]");
                Environment.Exit(2);
            }

            using (DLSeries load = new DLSeries(args[0], true, true, args.Length > 1 ? args[1] : string.Empty))
            {
                IIviDriverIdentity identity = load.Identity;
                Console.WriteLine("Instrument: {0} {1}, firmware {2}", identity.InstrumentManufacturer, identity.InstrumentModel, identity.InstrumentFirmwareRevision);
                Console.WriteLine("Driver:     {0} {1} by {2}", identity.Identifier, identity.Revision, identity.Vendor);

                IDLSeriesLoadingLevelA levelA = load.Loading.LevelA;
                levelA.Mode = LoadingLevelMode.Basic;
                levelA.Basic.CurrentLimit = 2.5;
                levelA.Basic.CurrentLimitEnabled = true;
                levelA.Basic.HoldTime = 0.5;
                Console.WriteLine("Level A:    mode {0}, current limit {1} A (enabled {2}), hold time {3} s", levelA.Mode, levelA.Basic.CurrentLimit, levelA.Basic.CurrentLimitEnabled, levelA.Basic.HoldTime);

                foreach (ErrorQueryResult error in load.Status.ErrorQueue.QueryAll())
                {
                    Console.WriteLine("Error queue: {0}, {1}", error.Code, error.Message);
                }
            }
        }
    }
}
