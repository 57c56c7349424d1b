namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A custom function of the target software, named by its C identifier.
    /// </summary>
    public interface ICustomFunction : INamedSimulationObject
    {
    }
}
