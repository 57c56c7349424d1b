namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// Severity of a violated constraint; a higher value is more severe.
    /// </summary>
    public enum ConstraintSeverity
    {
        /// <summary>Debug information only.</summary>
        Debug,

        /// <summary>An information; validation goes on.</summary>
        Info,

        /// <summary>A warning; it makes the validation result false.</summary>
        Warning,

        /// <summary>An error; it ends the validation.</summary>
        Error,

        /// <summary>A fatal error; it ends the validation.</summary>
        Fatal,

        /// <summary>The severity of a reference or object that is not valid.</summary>
        ErrorIfNotValid = Error,
    }
}
