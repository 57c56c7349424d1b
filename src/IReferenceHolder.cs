namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// An object that holds references to other objects of the tree.
    /// </summary>
    public interface IReferenceHolder
    {
        /// <summary>
        /// Checks if all references are valid and removes the invalid ones.
        /// </summary>
        void CheckAndRemoveInvalidReferences();
    }
}
