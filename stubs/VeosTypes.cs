// Replacement (stand-in) for the VeosTypes library, which is not available here: only the members this library calls.

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// Severity of a message. Members are ordered so that a higher value is more severe.
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// No error.
        /// </summary>
        NoError,

        /// <summary>
        /// Debug output.
        /// </summary>
        Debug,

        /// <summary>
        /// A hint.
        /// </summary>
        Hint,

        /// <summary>
        /// An information.
        /// </summary>
        Information,

        /// <summary>
        /// A warning.
        /// </summary>
        Warning,

        /// <summary>
        /// An error.
        /// </summary>
        Error,

        /// <summary>
        /// A failed assertion.
        /// </summary>
        Assertion,

        /// <summary>
        /// A fatal error.
        /// </summary>
        Fatal,
    }

    /// <summary>
    /// Kind of an offline simulator message.
    /// </summary>
    public enum OffSimMessageType
    {
        /// <summary>
        /// An informational message.
        /// </summary>
        Info,

        /// <summary>
        /// An error message.
        /// </summary>
        Error,
    }

    /// <summary>
    /// Output channel of the simulator.
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// Debug output.
        /// </summary>
        Debug,

        /// <summary>
        /// Error output.
        /// </summary>
        Error,
    }
}
