namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The direction of a VPU port.
    /// </summary>
    public enum VpuPortDirection
    {
        /// <summary>The port receives data.</summary>
        Input,

        /// <summary>The port sends data.</summary>
        Output,

        /// <summary>The port receives and sends data.</summary>
        InputOutput,

        /// <summary>A destination port receives data.</summary>
        Destination = Input,

        /// <summary>A source port sends data.</summary>
        Source = Output,

        /// <summary>An outport sends data.</summary>
        Outport = Output,
    }
}
