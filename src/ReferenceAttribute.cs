using System;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// Marks a property that points elsewhere in the tree, so that the validation does not walk into it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReferenceAttribute : Attribute
    {
    }
}
