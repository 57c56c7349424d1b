using System.Drawing;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Properties
{
    /// <summary>
    /// The strings and images of the object model.
    /// </summary>
    internal static class ObjectModelResources
    {
        /// <summary>
        /// Gets the name of a file type that could not be determined.
        /// </summary>
        public static string UnknownFileType => "Unknown file type";

        /// <summary>
        /// Gets the word for the source side of a port connection.
        /// </summary>
        public static string VpuPortConnectionTargetSource => "source";

        /// <summary>
        /// Gets the word for the destination side of a port connection.
        /// </summary>
        public static string VpuPortConnectionTargetDestination => "destination";

        /// <summary>
        /// Gets the format of a port data element's default name; {0} is the element index.
        /// </summary>
        public static string VpuPortDataElementDefaultName => "Element{0}";

        /// <summary>
        /// Gets the error for a file reference whose file does not exist.
        /// </summary>
        public static string InvalidFileReferenceError => "The referenced file does not exist.";

        /// <summary>
        /// Gets the error for a validation started while another one runs.
        /// </summary>
        public static string ValidationMethodIsNotReentrant => "The validation is already running and cannot be started again.";

        /// <summary>
        /// Gets the error for a validation that ended on a failed check.
        /// </summary>
        public static string FailedValidationErrorMessage => "The validation failed.";

        /// <summary>
        /// Gets the name used for an object that has none.
        /// </summary>
        public static string UnknownObjectName => "Unknown object";

        /// <summary>
        /// Gets the icon of an input port (a blank placeholder).
        /// </summary>
        public static Image VpuPortIn => new Bitmap(16, 16);

        /// <summary>
        /// Gets the icon of an input and output port (a blank placeholder).
        /// </summary>
        public static Image VpuPortInOut => new Bitmap(16, 16);

        /// <summary>
        /// Gets the icon of an output port (a blank placeholder).
        /// </summary>
        public static Image VpuPortOut => new Bitmap(16, 16);
    }
}
