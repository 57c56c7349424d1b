namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Validation
{
    /// <summary>
    /// The phase a validation runs for. A rule for <see cref="All"/> runs in every phase, and
    /// validating with <see cref="All"/> runs every rule.
    /// </summary>
    public enum ValidationPhase
    {
        /// <summary>No particular phase.</summary>
        Undefined = 0,

        /// <summary>General checks.</summary>
        General,

        /// <summary>Before the simulation.</summary>
        Before,

        /// <summary>For the execution.</summary>
        Execute,

        /// <summary>For an action on the simulation.</summary>
        Action,

        /// <summary>After the simulation.</summary>
        After,

        /// <summary>Every phase.</summary>
        All = Undefined,
    }
}
