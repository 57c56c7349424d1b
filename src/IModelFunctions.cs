namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// Three ordered groups of custom functions of the target software.
    /// </summary>
    public interface IModelFunctions : ISimulationObject
    {
        /// <summary>
        /// Gets the collection of function names which should be called at initialization.
        /// </summary>
        IReadOnlyElementCollection<ICustomFunction> CustomInitializeFunctions { get; }

        /// <summary>
        /// Gets the collection of function names which should be called at start.
        /// </summary>
        IReadOnlyElementCollection<ICustomFunction> CustomStartFunctions { get; }

        /// <summary>
        /// Gets the collection of function names which should be called at stop.
        /// </summary>
        IReadOnlyElementCollection<ICustomFunction> CustomStopFunctions { get; }

        /// <summary>
        /// Adds a new CustomInitializeFunction.
        /// </summary>
        /// <returns>The new function.</returns>
        ICustomFunction AddNewCustomInitializeFunction();

        /// <summary>
        /// Adds a CustomInitializeFunction.
        /// </summary>
        /// <param name="customInitializeFunction">The function to add.</param>
        void AddCustomInitializeFunction(ICustomFunction customInitializeFunction);

        /// <summary>
        /// Removes a CustomInitializeFunction.
        /// </summary>
        /// <param name="customInitializeFunction">The function to remove.</param>
        void RemoveCustomInitializeFunction(ICustomFunction customInitializeFunction);

        /// <summary>
        /// Adds a new CustomStartFunction.
        /// </summary>
        /// <returns>The new function.</returns>
        ICustomFunction AddNewCustomStartFunction();

        /// <summary>
        /// Adds a CustomStartFunction.
        /// </summary>
        /// <param name="customStartFunction">The function to add.</param>
        void AddCustomStartFunction(ICustomFunction customStartFunction);

        /// <summary>
        /// Removes a CustomStartFunction.
        /// </summary>
        /// <param name="customStartFunction">The function to remove.</param>
        void RemoveCustomStartFunction(ICustomFunction customStartFunction);

        /// <summary>
        /// Adds a new CustomStopFunction.
        /// </summary>
        /// <returns>The new function.</returns>
        ICustomFunction AddCustomStopFunction();

        /// <summary>
        /// Adds a CustomStopFunction.
        /// </summary>
        /// <param name="customStopFunction">The function to add.</param>
        void AddCustomStopFunction(ICustomFunction customStopFunction);

        /// <summary>
        /// Removes a CustomStopFunction.
        /// </summary>
        /// <param name="customStopFunction">The function to remove.</param>
        void RemoveCustomStopFunction(ICustomFunction customStopFunction);
    }
}
