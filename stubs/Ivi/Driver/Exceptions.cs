// Stand-in for the Ivi.Driver exceptions that the MindWorks.Nimbus ErrorService hands out.
namespace Ivi.Driver
{
    using System;

    /// <summary>
    /// The instrument's ID query named a model that the driver does not support.
    /// </summary>
    public class IdQueryFailedException : Exception
    {
        public IdQueryFailedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The instrument reported an error in its error queue.
    /// </summary>
    public class InstrumentStatusException : Exception
    {
        public InstrumentStatusException(int code, string message)
            : base(string.Format("Instrument error {0}: {1}", code, message))
        {
            Code = code;
            InstrumentMessage = message;
        }

        public int Code { get; }

        public string InstrumentMessage { get; }
    }

    /// <summary>
    /// A call needs something the driver cannot do in its present state, such as I/O in
    /// simulation.
    /// </summary>
    public class OperationNotSupportedException : Exception
    {
        public OperationNotSupportedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The instrument answered with text the driver could not interpret.
    /// </summary>
    public class UnexpectedResponseException : Exception
    {
        public UnexpectedResponseException(string message)
            : base(message)
        {
        }
    }
}
