// Stand-in for the Ivi.Visa message-based sessions: a TCP socket and a serial port, both read
// through one buffer that the raw and the formatted I/O share.
namespace Ivi.Visa
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    internal abstract class MessageBasedSession : IMessageBasedSession, IMessageBasedRawIO
    {
        // resource name (upper case) -> the session holding its lock and the key it gave
        private static readonly Dictionary<string, KeyValuePair<MessageBasedSession, string>> Locks = new Dictionary<string, KeyValuePair<MessageBasedSession, string>>();

        private readonly Stream stream;
        private readonly byte[] input = new byte[4096];
        private readonly MemoryStream output = new MemoryStream();
        private int inputPosition;
        private int inputLength;

        protected MessageBasedSession(string resourceName, Stream stream)
        {
            ResourceName = resourceName;
            this.stream = stream;
            FormattedIO = new FormattedIO(this);
            TerminationCharacter = 10;
            TimeoutMilliseconds = 2000;
        }

        public string ResourceName { get; }

        public int TimeoutMilliseconds
        {
            get { return stream.ReadTimeout; }
            set { stream.ReadTimeout = value; }
        }

        public byte TerminationCharacter { get; set; }

        public bool TerminationCharacterEnabled { get; set; }

        public IMessageBasedFormattedIO FormattedIO { get; }

        public IMessageBasedRawIO RawIO
        {
            get { return this; }
        }

        /// <summary>
        /// The lock lives in a static dictionary, so in this stub it holds back only sessions in
        /// the same process. A VISA lock also excludes sessions opened by other programs.
        /// </summary>
        public void LockResource(int timeoutMilliseconds, string sharedKey)
        {
            string resource = ResourceName.ToUpperInvariant();
            lock (Locks)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
                KeyValuePair<MessageBasedSession, string> holder;
                while (Locks.TryGetValue(resource, out holder) && holder.Key != this && (string.IsNullOrEmpty(sharedKey) || sharedKey != holder.Value))
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(Locks, left))
                    {
                        throw new VisaException(ResourceName + " is locked by another session.");
                    }
                }

                if (!Locks.ContainsKey(resource))
                {
                    Locks[resource] = new KeyValuePair<MessageBasedSession, string>(this, sharedKey);
                }
            }
        }

        /// <summary>
        /// This stub always stops a read at TerminationCharacter and ignores
        /// TerminationCharacterEnabled. VISA ends a read at that character only while the flag is
        /// enabled.
        /// </summary>
        public byte[] Read()
        {
            List<byte> data = new List<byte>();
            do
            {
                data.Add(ReadByte());
            }
            while (data[data.Count - 1] != TerminationCharacter);

            return data.ToArray();
        }

        public string ReadString()
        {
            return Encoding.Latin1.GetString(Read());
        }

        public void Write(byte[] buffer)
        {
            output.Write(buffer, 0, buffer.Length);
            Flush();
        }

        public void Write(string buffer)
        {
            Buffer(buffer);
            Flush();
        }

        public virtual void Dispose()
        {
            lock (Locks)
            {
                KeyValuePair<MessageBasedSession, string> holder;
                if (Locks.TryGetValue(ResourceName.ToUpperInvariant(), out holder) && holder.Key == this)
                {
                    Locks.Remove(ResourceName.ToUpperInvariant());
                    Monitor.PulseAll(Locks);
                }
            }

            stream.Dispose();
        }

        internal void Buffer(string text)
        {
            byte[] bytes = Encoding.Latin1.GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
        }

        internal void Flush()
        {
            if (output.Length > 0)
            {
                stream.Write(output.GetBuffer(), 0, (int)output.Length);
                stream.Flush();
                output.SetLength(0);
            }
        }

        internal byte PeekByte()
        {
            if (inputPosition == inputLength)
            {
                Flush();
                try
                {
                    inputLength = stream.Read(input, 0, input.Length);
                }
                catch (Exception e) when (e is TimeoutException || (e is IOException && e.InnerException is SocketException))
                {
                    throw new IOTimeoutException("No response from " + ResourceName + " within " + TimeoutMilliseconds + " ms.");
                }

                inputPosition = 0;
                if (inputLength == 0)
                {
                    throw new VisaException(ResourceName + " closed the connection.");
                }
            }

            return input[inputPosition];
        }

        internal byte ReadByte()
        {
            byte value = PeekByte();
            inputPosition++;
            return value;
        }
    }

    internal sealed class TcpipSocketSession : MessageBasedSession, ITcpipSocketSession
    {
        internal TcpipSocketSession(string resourceName, Socket socket)
            : base(resourceName, new NetworkStream(socket, true))
        {
        }
    }

    internal sealed class SerialSession : MessageBasedSession, ISerialSession
    {
        private readonly SerialPort port;

        internal SerialSession(string resourceName, string portName)
            : this(resourceName, OpenPort(portName))
        {
        }

        private SerialSession(string resourceName, SerialPort port)
            : base(resourceName, port.BaseStream)
        {
            this.port = port;
        }

        public int BaudRate
        {
            get { return port.BaudRate; }
            set { port.BaudRate = value; }
        }

        public override void Dispose()
        {
            base.Dispose();
            port.Dispose();
        }

        private static SerialPort OpenPort(string portName)
        {
            SerialPort port = new SerialPort(portName);
            port.Open();
            return port;
        }
    }
}
