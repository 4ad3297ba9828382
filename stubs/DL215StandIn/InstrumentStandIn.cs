// Plain stand-in for the DL215 electronic load: answers SCPI on a TCP port of 127.0.0.1. A query
// answers what was last written under its header, so a caller gives a measurement its data by
// writing it first. It is not a model of the instrument.
namespace Dorletix.DLSeries.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public sealed class InstrumentStandIn : IDisposable
    {
        private static readonly Regex Message = new Regex(@"^(\*?[A-Z][A-Z0-9:]*)(\?.*|\s+(.*))?$", RegexOptions.IgnoreCase);

        private readonly TcpListener listener;
        private readonly string model;
        // header -> stored value; a list that FIRS and APND build has several items
        private readonly Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();
        private readonly Queue<KeyValuePair<int, string>> errors = new Queue<KeyValuePair<int, string>>();

        public InstrumentStandIn(int port, string model)
        {
            this.model = model;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: DL215StandIn <port> [model]   (port 0 takes a free one)");
                Environment.Exit(2);
            }

            using (InstrumentStandIn standIn = new InstrumentStandIn(int.Parse(args[0]), args.Length > 1 ? args[1] : "DL215"))
            {
                Console.WriteLine("DL215 stand-in listening on 127.0.0.1:" + standIn.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.Latin1))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.Latin1))
            {
                try
                {
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        foreach (string message in line.Split(';'))
                        {
                            string reply;
                            lock (values)
                            {
                                reply = Answer(message.Trim());
                            }

                            if (reply != null)
                            {
                                writer.Write(reply + "\n");
                            }
                        }

                        writer.Flush();
                    }
                }
                catch (IOException)
                {
                    // the driver closed the connection
                }
            }
        }

        private string Answer(string message)
        {
            if (message.Length == 0)
            {
                return null;
            }

            Match match = Message.Match(message);
            if (!match.Success)
            {
                errors.Enqueue(new KeyValuePair<int, string>(-100, "Command error"));
                return null;
            }

            string header = match.Groups[1].Value.ToUpperInvariant();
            string value = match.Groups[3].Value.Trim();
            if (match.Groups[2].Value.StartsWith("?"))
            {
                return Query(header);
            }

            if (header == "*RST")
            {
                values.Clear();
            }
            else if (header == "*CLS")
            {
                errors.Clear();
            }
            else if (header.EndsWith(":FIRS"))
            {
                values[header.Substring(0, header.Length - 5)] = new List<string> { value };
            }
            else if (header.EndsWith(":APND"))
            {
                string list = header.Substring(0, header.Length - 5);
                if (!values.ContainsKey(list))
                {
                    values[list] = new List<string>();
                }

                values[list].Add(value);
            }
            else if (match.Groups[3].Success)
            {
                values[header] = new List<string> { value };
            }

            return null;
        }

        private string Query(string header)
        {
            List<string> stored;
            switch (header)
            {
                case "*IDN":
                    return "Dorletix," + model + ",000001,1.00";
                // Answers at once, whereas under IEEE 488.2 an instrument answers *OPC? only once
                // its pending operations are complete, so code that relies on that wait is not
                // exercised by this stub.
                case "*OPC":
                    return "1";
                // Only these exact short-form headers are recognised after upper-casing. SCPI also
                // accepts long forms such as SYSTem:ERRor?, which here fall through to the
                // stored-value lookup and answer 0.
                case "SYST:ERR":
                    return errors.Count == 0 ? "0,\"No error\"" : Format(errors.Dequeue(), "\"");
                case "SYST:ERR:CODE":
                    return errors.Count == 0 ? "0" : errors.Dequeue().Key.ToString();
                case "SYST:ERR:COUN":
                    return errors.Count.ToString();
                case "SYST:ERR:ALL":
                    return errors.Count == 0 ? "0" : string.Join(",", DequeueAll().Select(error => Format(error, string.Empty)));
                case "SYST:ERR:CODE:ALL":
                    return errors.Count == 0 ? "0" : string.Join(",", DequeueAll().Select(error => error.Key));
            }

            if (header.EndsWith(":NUM"))
            {
                return values.TryGetValue(header.Substring(0, header.Length - 4), out stored) ? stored.Count.ToString() : "0";
            }

            // Any header that fits the pattern is stored, and any unset one reads back 0, whereas
            // a SCPI instrument queues an error for a header it does not know and sends no reply.
            return values.TryGetValue(header, out stored) ? string.Join(";", stored) : "0";
        }

        private List<KeyValuePair<int, string>> DequeueAll()
        {
            List<KeyValuePair<int, string>> all = errors.ToList();
            errors.Clear();
            return all;
        }

        private static string Format(KeyValuePair<int, string> error, string quote)
        {
            return error.Key + "," + quote + error.Value + quote;
        }
    }
}
