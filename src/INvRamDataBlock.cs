namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// An NvRAM data block of the target software.
    /// </summary>
    public interface INvRamDataBlock : INamedSimulationObject
    {
        /// <summary>
        /// Gets or sets the BlockLength of NvRamDataBlock.
        /// </summary>
        ulong BlockLength { get; set; }

        /// <summary>
        /// Gets or sets the NvRamBlockId of NvRamDataBlock.
        /// </summary>
        ulong NvRamBlockId { get; set; }

        /// <summary>
        /// Gets or sets the RomBlockId of NvRamDataBlock.
        /// </summary>
        ulong RomBlockId { get; set; }

        /// <summary>
        /// Gets or sets the ManagementType of NvRamDataBlock.
        /// </summary>
        BlockManagementType ManagementType { get; set; }
    }
}
