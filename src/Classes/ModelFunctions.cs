using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// Holds three ordered groups of custom functions. The collections are exposed read-only;
    /// changes go only through the Add and Remove methods.
    /// </summary>
    internal class ModelFunctions : SimulationObject, IModelFunctions
    {
        #region constructors

        public ModelFunctions()
        {
            // Created once and never replaced, so callers may keep references to these
            // collections.
            this.CustomInitializeFunctions = new ReadOnlyElementCollection<ICustomFunction>();
            this.CustomStartFunctions = new ReadOnlyElementCollection<ICustomFunction>();
            this.CustomStopFunctions = new ReadOnlyElementCollection<ICustomFunction>();
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the collection of function names which should be called at initialization.
        /// </summary>
        [Validation(Constraints.CheckedElements, ExecutionPhase = ValidationPhase.Execute, OverriddenSeverity = ConstraintSeverity.Warning)]
        public IReadOnlyElementCollection<ICustomFunction> CustomInitializeFunctions { get; private set; }

        [Validation(Constraints.CheckedElements, ExecutionPhase = ValidationPhase.Execute, OverriddenSeverity = ConstraintSeverity.Warning)]
        public IReadOnlyElementCollection<ICustomFunction> CustomStartFunctions { get; private set; }

        [Validation(Constraints.CheckedElements, ExecutionPhase = ValidationPhase.Execute, OverriddenSeverity = ConstraintSeverity.Warning)]
        public IReadOnlyElementCollection<ICustomFunction> CustomStopFunctions { get; private set; }
        #endregion
        #region implementation

        /// <summary>
        /// Adds CustomInitializeFunction to IModelFunctions.
        /// </summary>
        public ICustomFunction AddNewCustomInitializeFunction()
        {
            // New functions have no name yet; validation of the checked elements reports that as a
            // warning at execution time.
            ICustomFunction customInitializeFunction = new CustomFunction();
            this.CustomInitializeFunctions.Add(customInitializeFunction);
            return customInitializeFunction;
        }

        /// <summary>
        /// Adds CustomInitializeFunction to IModelFunctions .
        /// </summary>
        public void AddCustomInitializeFunction(ICustomFunction customInitializeFunction)
        {
            this.CustomInitializeFunctions.Add(customInitializeFunction);
        }

        /// <summary>
        /// Removes CustomInitializeFunction to IModelFunctions.
        /// </summary>
        public void RemoveCustomInitializeFunction(ICustomFunction customInitializeFunction)
        {
            this.CustomInitializeFunctions.Remove(customInitializeFunction);
        }

        /// <summary>
        /// Adds CustomStartFunction to IModelFunctions.
        /// </summary>
        public ICustomFunction AddNewCustomStartFunction()
        {
            ICustomFunction customStartFunction = new CustomFunction();
            this.CustomStartFunctions.Add(customStartFunction);
            return customStartFunction;
        }

        /// <summary>
        /// Adds CustomStartFunction to IModelFunctions.
        /// </summary>
        public void AddCustomStartFunction(ICustomFunction customStartFunction)
        {
            this.CustomStartFunctions.Add(customStartFunction);
        }

        /// <summary>
        /// Removes CustomStartFunction to IModelFunctions.
        /// </summary>
        public void RemoveCustomStartFunction(ICustomFunction customStartFunction)
        {
            this.CustomStartFunctions.Remove(customStartFunction);
        }

        /// <summary>
        /// Adds CustomStopFunction to IModelFunctions.
        /// </summary>
        public ICustomFunction AddCustomStopFunction()
        {
            // Same as AddNewCustomStartFunction for the stop group; overloaded with the method
            // that takes an existing function.
            ICustomFunction customStopFunction = new CustomFunction();
            this.CustomStopFunctions.Add(customStopFunction);
            return customStopFunction;
        }

        /// <summary>
        /// Adds CustomStopFunction to IModelFunctions.
        /// </summary>
        public void AddCustomStopFunction(ICustomFunction customStopFunction)
        {
            this.CustomStopFunctions.Add(customStopFunction);
        }

        /// <summary>
        /// Removes CustomStopFunction to IModelFunctions.
        /// </summary>
        public void RemoveCustomStopFunction(ICustomFunction customStopFunction)
        {
            this.CustomStopFunctions.Remove(customStopFunction);
        }

        /// <summary>
        /// Intentionally empty: this object never marks itself dirty and forwards nothing from its
        /// collections.
        /// </summary>
        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {

        }
        #endregion

    }
}
