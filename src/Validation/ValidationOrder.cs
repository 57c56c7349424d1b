namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// Names an object and one of its properties for a constraint to check.
    /// </summary>
    internal class ValidationOrder : IValidationOrder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationOrder"/> class.
        /// </summary>
        private ValidationOrder(ISimulationObject objectToCheck, string propertyName, ValidationPhase currentPhase)
        {
            this.ObjectToCheck = objectToCheck;
            this.PropertyName = propertyName;
            this.CurrentPhase = currentPhase;
        }

        /// <summary>
        /// Gets an order that names no object.
        /// </summary>
        public static IValidationOrder Default { get; } = new ValidationOrder(null, null, ValidationPhase.Undefined);

        /// <inheritdoc />
        public ISimulationObject ObjectToCheck { get; private set; }

        /// <inheritdoc />
        public string PropertyName { get; private set; }

        /// <inheritdoc />
        public ValidationPhase CurrentPhase { get; private set; }

        /// <summary>
        /// Gets or sets the named object that contains the object to check; messages point at it
        /// when the object to check has no name.
        /// </summary>
        public INamedSimulationObject ObjectNamespace { get; set; }

        /// <summary>
        /// Creates an order for the given object and property.
        /// </summary>
        /// <param name="objectToCheck">The object whose property is checked.</param>
        /// <param name="propertyName">The name of the property to check.</param>
        /// <param name="currentPhase">The current validation phase.</param>
        /// <returns>The new order.</returns>
        public static IValidationOrder CreateValidationOrder(ISimulationObject objectToCheck, string propertyName, ValidationPhase currentPhase)
        {
            return new ValidationOrder(objectToCheck, propertyName, currentPhase);
        }

        /// <inheritdoc />
        public object GetPropertyValue()
        {
            return this.ObjectToCheck.GetType().GetProperty(this.PropertyName).GetValue(this.ObjectToCheck, null);
        }

        /// <inheritdoc />
        public T GetPropertyValue<T>()
        {
            return (T)this.GetPropertyValue();
        }
    }
}
