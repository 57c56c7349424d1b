namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The file extensions of a target simulation module.
    /// </summary>
    public interface ITsmConfiguration
    {
        /// <summary>
        /// Gets the extension of the download file, with its leading dot.
        /// </summary>
        string DownloadFileExtension { get; }

        /// <summary>
        /// Gets the extension of the executable, with its leading dot.
        /// </summary>
        string ExeFileExtension { get; }

        /// <summary>
        /// Gets the extension of the map file, with its leading dot.
        /// </summary>
        string MapFileExtension { get; }
    }
}
