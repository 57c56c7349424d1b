namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// How an NvRAM data block is managed.
    /// </summary>
    public enum BlockManagementType
    {
        /// <summary>A native block.</summary>
        Native,

        /// <summary>A redundant block.</summary>
        Redundant,

        /// <summary>A dataset block.</summary>
        Dataset,
    }
}
