using System.IO;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A reference to a file of the model.
    /// </summary>
    public interface IFileReference : ISimulationObject
    {
        /// <summary>
        /// Gets the file type; throws when the file does not exist.
        /// </summary>
        FileType FileType { get; }

        /// <summary>
        /// Gets or sets the name of the file reference.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the FileInfo reference.
        /// </summary>
        FileInfo Reference { get; }

        /// <summary>
        /// Gets a value indicating whether the file exists.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the check sum of the file.
        /// </summary>
        string Checksum { get; }

        /// <summary>
        /// Gets or sets a preferred relative path for the file.
        /// </summary>
        string PreferredRelativePath { get; set; }

        /// <summary>
        /// Gets the parent element this instance belongs to.
        /// </summary>
        INamedSimulationObject Owner { get; }

        /// <summary>
        /// Sets the name of the file and full path reference.
        /// </summary>
        /// <param name="fileName">The path of the file.</param>
        void SetFileName(string fileName);
    }
}
