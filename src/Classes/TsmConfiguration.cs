namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// The file extensions of a target simulation module.
    /// </summary>
    internal class TsmConfiguration : ITsmConfiguration
    {
        /// <inheritdoc />
        public string DownloadFileExtension { get; set; }

        /// <inheritdoc />
        public string ExeFileExtension { get; set; }

        /// <inheritdoc />
        public string MapFileExtension { get; set; }
    }
}
