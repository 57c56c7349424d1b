namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The protocol of a bus.
    /// </summary>
    public enum BusProtocolType
    {
        /// <summary>CAN.</summary>
        Can,

        /// <summary>LIN.</summary>
        Lin,

        /// <summary>FlexRay.</summary>
        FlexRay,

        /// <summary>Ethernet.</summary>
        Ethernet,
    }
}
