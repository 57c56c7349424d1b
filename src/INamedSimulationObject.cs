namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A simulation object that carries a name.
    /// </summary>
    public interface INamedSimulationObject : ISimulationObject
    {
        /// <summary>
        /// Gets or sets the name of this simulation object.
        /// </summary>
        string Name { get; set; }
    }
}
