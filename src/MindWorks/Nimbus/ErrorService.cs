/*
 * Gathers the Ivi.Driver exceptions that driver members raise, each with a fixed English message.
 * The methods only return the exception, so a caller writes throw
 * ErrorService.UnexpectedResponse(...) and the throw stays at its own call site.
 */
namespace MindWorks.Nimbus
{
    using System;
    using Ivi.Driver;

    /// <summary>
    /// Builds the exceptions that driver members throw.
    /// </summary>
    internal static class ErrorService
    {
        internal static IdQueryFailedException IdQuery()
        {
            return new IdQueryFailedException("The instrument is not a model that this driver supports.");
        }

        internal static UnexpectedResponseException UnexpectedResponse()
        {
            // Forwards to the message overload, so both give the same exception type.
            return UnexpectedResponse("The instrument returned an unexpected response.");
        }

        internal static UnexpectedResponseException UnexpectedResponse(String message)
        {
            return new UnexpectedResponseException(message);
        }

        internal static OperationNotSupportedException OperationNotAvailableInSimulationMode(String operation)
        {
            // The operation name leads the text: Reset gives "Reset is not available in simulation
            // mode."
            return new OperationNotSupportedException(operation + " is not available in simulation mode.");
        }

        internal static InstrumentStatusException InstrumentStatus(Int32 code, String message)
        {
            return new InstrumentStatusException(code, message);
        }
    }
}
