namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// Tells a constraint which object and property to check, and in which phase.
    /// </summary>
    public interface IValidationOrder
    {
        /// <summary>
        /// Gets the object whose property is checked.
        /// </summary>
        ISimulationObject ObjectToCheck { get; }

        /// <summary>
        /// Gets the name of the property to check.
        /// </summary>
        string PropertyName { get; }

        /// <summary>
        /// Gets the current validation phase.
        /// </summary>
        ValidationPhase CurrentPhase { get; }

        /// <summary>
        /// Gets the value of the property to check.
        /// </summary>
        /// <returns>The property value.</returns>
        object GetPropertyValue();

        /// <summary>
        /// Gets the value of the property to check as the given type.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <returns>The property value.</returns>
        T GetPropertyValue<T>();
    }
}
