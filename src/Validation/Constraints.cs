namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// The constraints that a <see cref="ValidationAttribute"/> can put on a property.
    /// </summary>
    public enum Constraints
    {
        /// <summary>The value must not be null.</summary>
        NotNull,

        /// <summary>The value must not be null.</summary>
        IsNotNullConstraint,

        /// <summary>The reference must not be null; the validation does not walk into it.</summary>
        ReferenceMustNotBeNull,

        /// <summary>The value must not be null, else the validation fails fatally.</summary>
        Fatal,

        /// <summary>The string must be neither null nor empty.</summary>
        NotNullOrEmpty,

        /// <summary>The number must be greater than zero.</summary>
        Positive,

        /// <summary>The collection must have an element.</summary>
        HasElements,

        /// <summary>The names of the collection's elements must be unique.</summary>
        ContainsOnlyUniqueObjects,

        /// <summary>The value, its elements and references must be valid.</summary>
        MustBeValid,

        /// <summary>As <see cref="MustBeValid"/>, with the severity Error.</summary>
        ErrorIfNotValid,

        /// <summary>The name of each element must be a C identifier.</summary>
        CheckedElements,

        /// <summary>The rate must divide one second evenly.</summary>
        DivisibilityConstraint,

        /// <summary>The number must lie between -1e100 and 1e100.</summary>
        RealNumericRangeConstraint,
    }
}
