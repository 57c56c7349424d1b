namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The type of a referenced file.
    /// </summary>
    public enum FileType
    {
        /// <summary>A simulation system file (.ssd).</summary>
        SimulationSystem,

        /// <summary>A VPU file (.vpu).</summary>
        Vpu,

        /// <summary>An ASAP2 file (.a2l).</summary>
        Asap2,

        /// <summary>A trace file (.trc).</summary>
        Trace,

        /// <summary>A compiled trace file (.trz).</summary>
        CompiledTrace,

        /// <summary>An SDF file (.sdf).</summary>
        Sdf,

        /// <summary>A symbol table (.xml).</summary>
        SymbolTable,

        /// <summary>The download file of the target simulation module.</summary>
        TsmDownloadFile,

        /// <summary>The executable of the target simulation module.</summary>
        TsmExeFile,

        /// <summary>The map file of the target simulation module.</summary>
        MapFile,

        /// <summary>Any other file.</summary>
        Binary,

        /// <summary>A metadata file.</summary>
        MetaData,

        /// <summary>A trace file (.trc).</summary>
        TRC = Trace,

        /// <summary>A compiled trace file (.trz).</summary>
        TRZ = CompiledTrace,
    }
}
