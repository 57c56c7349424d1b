using System;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// Metadata of a simulation system.
    /// </summary>
    public interface IMetaDataInfo : ISimulationObject
    {
        /// <summary>
        /// Gets the parent owner this instance belongs to.
        /// </summary>
        ISimulationSystem Owner { get; }

        /// <summary>
        /// Gets or sets the author of this simulation system.
        /// </summary>
        string Author { get; set; }

        /// <summary>
        /// Gets or sets the description of this simulation system.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the DateTime of generation of this simulation system.
        /// </summary>
        DateTime GenerationDate { get; set; }
    }
}
