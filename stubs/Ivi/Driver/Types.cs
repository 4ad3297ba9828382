// Stand-in for the Ivi.Driver value types, enums and event arguments that the DLSeries driver uses.
namespace Ivi.Driver
{
    using System;

    /// <summary>
    /// How a session locks its I/O resource when it opens: not at all, or for this process.
    /// </summary>
    public enum LockType
    {
        None,

        AppDomain
    }

    public struct ErrorQueryResult
    {
        public ErrorQueryResult(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }

        public string Message { get; }
    }

    /// <summary>
    /// The result of a self test. The DLSeries driver refuses self tests, so nothing builds one.
    /// </summary>
    public struct SelfTestResult
    {
    }

    public struct PrecisionTimeSpan
    {
        private PrecisionTimeSpan(double milliseconds)
        {
            TotalMilliseconds = milliseconds;
        }

        public double TotalMilliseconds { get; }

        public static PrecisionTimeSpan FromMilliseconds(double milliseconds)
        {
            return new PrecisionTimeSpan(milliseconds);
        }
    }

    public class WarningEventArgs : EventArgs
    {
    }

    public class CoercionEventArgs : EventArgs
    {
    }

    public class InterchangeCheckWarningEventArgs : EventArgs
    {
    }
}
