// Stand-in for the Ivi.Visa session and I/O interfaces, with the members the DLSeries driver and
// its runtime use.
namespace Ivi.Visa
{
    using System;

    public interface IVisaSession : IDisposable
    {
        string ResourceName { get; }

        /// <summary>
        /// How long a read waits for data before it fails with IOTimeoutException.
        /// </summary>
        int TimeoutMilliseconds { get; set; }

        /// <summary>
        /// Locks the resource for this session. Sessions that give the same non-empty key share
        /// the lock; any other session waits for it, up to the timeout.
        /// </summary>
        void LockResource(int timeoutMilliseconds, string sharedKey);
    }

    public interface IMessageBasedSession : IVisaSession
    {
        IMessageBasedFormattedIO FormattedIO { get; }

        IMessageBasedRawIO RawIO { get; }

        byte TerminationCharacter { get; set; }

        /// <summary>
        /// When set, a raw read ends at the termination character.
        /// </summary>
        bool TerminationCharacterEnabled { get; set; }
    }

    public interface ITcpipSocketSession : IMessageBasedSession
    {
    }

    public interface ISerialSession : IMessageBasedSession
    {
        int BaudRate { get; set; }
    }

    public interface IMessageBasedRawIO
    {
        byte[] Read();

        string ReadString();

        void Write(byte[] buffer);

        void Write(string buffer);
    }

    /// <summary>
    /// Printf formats with %s, %d and %g (C's rules, invariant culture); Scanf reads %f, %d, %,d
    /// (a comma-separated list), %s, scansets such as %[^\n], literal text, and %t (the rest of the
    /// response up to the termination character); a '*' after the '%' discards the field.
    /// </summary>
    public interface IMessageBasedFormattedIO
    {
        void Printf(string format, params object[] args);

        void PrintfAndFlush(string format, params object[] args);

        void WriteLine(string data);

        string ReadLine();

        long ReadLineInt64();

        void Scanf<T>(string format, out T output);

        void Scanf<T1, T2>(string format, out T1 output1, out T2 output2);

        void Scanf<T1, T2, T3>(string format, out T1 output1, out T2 output2, out T3 output3);

        void Scanf<T1, T2, T3, T4>(string format, out T1 output1, out T2 output2, out T3 output3, out T4 output4);

        void Scanf<T1, T2, T3, T4, T5>(string format, out T1 output1, out T2 output2, out T3 output3, out T4 output4, out T5 output5);
    }

    public class VisaException : Exception
    {
        public VisaException(string message)
            : base(message)
        {
        }
    }

    public class IOTimeoutException : VisaException
    {
        public IOTimeoutException(string message)
            : base(message)
        {
        }
    }
}
