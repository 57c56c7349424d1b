namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// The connection of one source element to its destination elements.
    /// </summary>
    public interface IVpuPortElementConnection : ISimulationObject
    {
        /// <summary>
        /// Gets the source element.
        /// </summary>
        IVpuPortDataElement Source { get; }

        /// <summary>
        /// Gets the destination elements.
        /// </summary>
        IReadOnlyReferenceCollection<IVpuPortDataElement> Destinations { get; }

        /// <summary>
        /// Makes the element of the given scalar port the source.
        /// </summary>
        /// <param name="vpuPort">The source port.</param>
        void SetSourcePortReference(IScalarVpuPort vpuPort);

        /// <summary>
        /// Makes the given element of the vectorial port the source.
        /// </summary>
        /// <param name="vpuPort">The source port.</param>
        /// <param name="elementIndex">Zero based index of the element.</param>
        void SetSourcePortReference(IVectorialVpuPort vpuPort, uint elementIndex);

        /// <summary>
        /// Adds the element of the given scalar port to the destinations.
        /// </summary>
        /// <param name="vpuPort">The destination port.</param>
        void AddDestinationPortReference(IScalarVpuPort vpuPort);

        /// <summary>
        /// Adds the given element of the vectorial port to the destinations.
        /// </summary>
        /// <param name="vpuPort">The destination port.</param>
        /// <param name="elementIndex">Zero based index of the element.</param>
        void AddDestinationPortReference(IVectorialVpuPort vpuPort, uint elementIndex);

        /// <summary>
        /// Adds the given element to the destinations, once, and marks it connected to the source.
        /// </summary>
        /// <param name="element">The destination element.</param>
        void AddDestinationElementReference(IVpuPortDataElement element);

        /// <summary>
        /// Removes every destination element of the given port.
        /// </summary>
        /// <param name="vpuPort">The destination port.</param>
        void RemoveAllDestinationPortReferences(IVpuPortBase vpuPort);

        /// <summary>
        /// Removes the given element of the vectorial port from the destinations.
        /// </summary>
        /// <param name="vpuPort">The destination port.</param>
        /// <param name="elementIndex">Zero based index of the element.</param>
        void RemoveDestinationPortReference(IVectorialVpuPort vpuPort, uint elementIndex);
    }
}
