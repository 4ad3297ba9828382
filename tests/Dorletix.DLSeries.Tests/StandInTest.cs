using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Dorletix.DLSeries.StandIn;
using Microsoft.Win32.SafeHandles;
using Xunit;

namespace Dorletix.DLSeries.Tests
{
    /// <summary>
    /// Starts the instrument stand-in on a free port of 127.0.0.1 for each test, and closes the
    /// drivers a test opened.
    /// </summary>
    public abstract class StandInTest : IDisposable
    {
        private readonly List<IDisposable> opened = new List<IDisposable>();

        protected StandInTest()
        {
            StandIn = new InstrumentStandIn(0, "DL215");
        }

        protected InstrumentStandIn StandIn { get; }

        protected string Resource
        {
            get { return "TCPIP0::127.0.0.1::" + StandIn.Port + "::SOCKET"; }
        }

        /// <summary>
        /// Opens a driver on the stand-in with ID query and reset, as callers do.
        /// </summary>
        protected DLSeries Open(string options = "")
        {
            return Keep(new DLSeries(Resource, true, true, options));
        }

        protected DLSeries Simulated()
        {
            return Keep(new DLSeries("TCPIP0::127.0.0.1::1::SOCKET", true, true, "Simulate=true"));
        }

        /// <summary>
        /// Links a new pseudo-terminal to the stand-in's TCP port and returns the serial resource
        /// that names it.
        /// </summary>
        protected string SerialResource()
        {
            int master = posix_openpt(2 | 0x100);
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            string device = Marshal.PtrToStringAnsi(ptsname(master));
            FileStream terminal = new FileStream(new SafeFileHandle((IntPtr)master, true), FileAccess.ReadWrite, 1);
            TcpClient client = Keep(new TcpClient("127.0.0.1", StandIn.Port));
            Keep(terminal);
            new Thread(() => Copy(terminal, client.GetStream())) { IsBackground = true }.Start();
            new Thread(() => Copy(client.GetStream(), terminal)) { IsBackground = true }.Start();
            return "ASRL" + device + "::INSTR";
        }

        /// <summary>
        /// Runs a call under a culture that writes a decimal comma and puts the day before the month.
        /// </summary>
        protected static T InGermanCulture<T>(Func<T> call)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                return call();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        public void Dispose()
        {
            opened.Reverse();
            opened.ForEach(item => item.Dispose());
            StandIn.Dispose();
        }

        protected T Keep<T>(T item) where T : IDisposable
        {
            opened.Add(item);
            return item;
        }

        private static void Copy(Stream from, Stream to)
        {
            try
            {
                byte[] buffer = new byte[256];
                for (int read = from.Read(buffer, 0, buffer.Length); read > 0; read = from.Read(buffer, 0, buffer.Length))
                {
                    to.Write(buffer, 0, read);
                    to.Flush();
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                // the test is over
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int flags);

        [DllImport("libc")]
        private static extern int grantpt(int fd);

        [DllImport("libc")]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);
    }
}
