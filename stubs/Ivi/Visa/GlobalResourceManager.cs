// Stand-in for the Ivi.Visa resource manager: opens TCPIP socket resources over a real TCP
// connection and ASRL resources over System.IO.Ports.
namespace Ivi.Visa
{
    using System;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;

    public static class GlobalResourceManager
    {
        /// <summary>
        /// Opens "TCPIP[n]::host::port::SOCKET" or "ASRL&lt;device path&gt;::INSTR", for example
        /// "ASRL/dev/ttyUSB0::INSTR".
        /// </summary>
        public static IVisaSession Open(string resourceName, int openTimeoutMilliseconds = 2000)
        {
            Match socket = Regex.Match(resourceName, @"^TCPIP\d*::([^:]+)::(\d+)::SOCKET$", RegexOptions.IgnoreCase);
            if (socket.Success)
            {
                TcpClient client = new TcpClient();
                try
                {
                    if (!client.ConnectAsync(socket.Groups[1].Value, int.Parse(socket.Groups[2].Value)).Wait(openTimeoutMilliseconds))
                    {
                        throw new IOTimeoutException("Timed out connecting to " + resourceName + ".");
                    }
                }
                catch (AggregateException e)
                {
                    client.Dispose();
                    throw new VisaException("Cannot open " + resourceName + ": " + e.InnerException.Message);
                }

                client.NoDelay = true;
                return new TcpipSocketSession(resourceName, client);
            }

            Match serial = Regex.Match(resourceName, @"^ASRL(.+)::INSTR$", RegexOptions.IgnoreCase);
            if (serial.Success)
            {
                return new SerialSession(resourceName, serial.Groups[1].Value);
            }

            throw new VisaException("Unsupported resource name: " + resourceName);
        }
    }
}
