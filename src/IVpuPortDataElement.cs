using System.Drawing;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary>
    /// A data element of a VPU port.
    /// </summary>
    public interface IVpuPortDataElement : INamedSimulationObject, IValidatableObject
    {
        /// <summary>
        /// Gets the internal access index for this element.
        /// </summary>
        uint InternalAccessIndex { get; }

        /// <summary>
        /// Gets the internal array access index for this port element.
        /// </summary>
        uint ElementIndex { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this port element is connected
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// Gets or sets the optional reference to the source element of the virtual processing unit port.
        /// </summary>
        [Reference]
        IVpuPortDataElement SourceElementReference { get; set; }

        /// <summary>
        /// Gets or sets the initial value of the data element.
        /// </summary>
        double InitialValue { get; set; }

        /// <summary>
        /// Gets the virtual processing unit port this element belongs to.
        /// </summary>
        IVpuPortBase Owner { get; }

        /// <summary>
        /// Gets the default icon that may be shown graphically in the GUI.
        /// </summary>
        Image TypeIcon { get; }
    }
}
