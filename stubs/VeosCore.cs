// Replacement (stand-in) for the VeosCore library, which is not available here: only the members this library calls.

using System;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Common.Libraries.WcfTypes;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// Forwards offline simulator messages; this replacement writes them to standard output.
    /// </summary>
    public static class OffSimMessageForwarder
    {
        /// <summary>
        /// Submits a message, as an error if its severity is <see cref="Severity.Error"/> or
        /// higher, otherwise as an information.
        /// </summary>
        /// <param name="message">The message to submit.</param>
        public static void Submit(OffSimRawMessage message)
        {
            var messageType = message.Severity >= Severity.Error ? OffSimMessageType.Error : OffSimMessageType.Info;
            Submit(message, messageType);
        }

        /// <summary>
        /// Submits a message as the given type by writing one line to standard output.
        /// </summary>
        /// <param name="message">The message to submit.</param>
        /// <param name="messageType">The type to submit the message as.</param>
        public static void Submit(OffSimRawMessage message, OffSimMessageType messageType)
        {
            Console.Out.WriteLine(
                "{0} {1} {2} {3}-{4}-{5} {6}: {7}",
                messageType,
                message.Severity,
                message.ModuleName,
                message.MainModuleNumber,
                message.SubModuleNumber,
                message.MessageCode,
                message.GetType().Name,
                string.Join(", ", message.Parameters));
        }

        /// <summary>
        /// Removes the current message context.
        /// </summary>
        public static void RemoveContext()
        {
            // No message context is ever set by this library's callers, so there is nothing to
            // remove.
        }
    }

    /// <summary>
    /// Simulator output; this replacement writes to standard output.
    /// </summary>
    public static class SimulatorOutput
    {
        /// <summary>
        /// Writes one line of text in the given mode.
        /// </summary>
        /// <param name="text">The text to write.</param>
        /// <param name="mode">The output mode.</param>
        public static void WriteLine(string text, OutputMode mode)
        {
            Console.Out.WriteLine("{0}: {1}", mode, text);
        }
    }

    /// <summary>
    /// Core services.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// Handles exceptions that were not handled elsewhere.
        /// </summary>
        public static class UnhandledExceptionFilter
        {
            /// <summary>
            /// Reports the exception on the error output.
            /// </summary>
            /// <param name="exception">The exception to report.</param>
            public static void ManageExceptionWithSubmitMessage(Exception exception)
            {
                SimulatorOutput.WriteLine(exception.ToString(), OutputMode.Error);
            }
        }
    }
}
