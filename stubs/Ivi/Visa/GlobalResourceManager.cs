// Stand-in for the Ivi.Visa resource manager: opens TCPIP socket resources over a real TCP
// connection and ASRL resources over System.IO.Ports.
namespace Ivi.Visa
{
    using System.Net;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;

    public static class GlobalResourceManager
    {
        /// <summary>
        /// Opens "TCPIP[n]::host::port::SOCKET" or "ASRL&lt;device path&gt;::INSTR", for example
        /// "ASRL/dev/ttyUSB0::INSTR".
        /// </summary>
        public static IVisaSession Open(string resourceName, int openTimeoutMilliseconds)
        {
            Match socket = Regex.Match(resourceName, @"^TCPIP\d*::([^:]+)::(\d+)::SOCKET$", RegexOptions.IgnoreCase);
            if (socket.Success)
            {
                try
                {
                    return new TcpipSocketSession(resourceName, Connect(socket.Groups[1].Value, int.Parse(socket.Groups[2].Value), openTimeoutMilliseconds));
                }
                catch (SocketException e)
                {
                    throw new VisaException("Cannot open " + resourceName + ": " + e.Message);
                }
            }

            Match serial = Regex.Match(resourceName, @"^ASRL(.+)::INSTR$", RegexOptions.IgnoreCase);
            if (serial.Success)
            {
                return new SerialSession(resourceName, serial.Groups[1].Value);
            }

            throw new VisaException("Unsupported resource name: " + resourceName);
        }

        /// <summary>
        /// Connects without blocking and waits for the connection on this thread, so that a busy
        /// thread pool cannot make the open time out.
        /// </summary>
        private static Socket Connect(string host, int port, int timeoutMilliseconds)
        {
            IPAddress address = Dns.GetHostAddresses(host)[0];
            Socket socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { Blocking = false };
            try
            {
                socket.Connect(address, port);
            }
            catch (SocketException e) when (e.SocketErrorCode == SocketError.WouldBlock || e.SocketErrorCode == SocketError.InProgress)
            {
            }

            if (!socket.Poll(timeoutMilliseconds * 1000, SelectMode.SelectWrite))
            {
                socket.Dispose();
                throw new IOTimeoutException("Timed out connecting to " + host + ":" + port + ".");
            }

            SocketError error = (SocketError)(int)socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error);
            if (error != SocketError.Success)
            {
                socket.Dispose();
                throw new SocketException((int)error);
            }

            socket.Blocking = true;
            socket.NoDelay = true;
            return socket;
        }
    }
}
