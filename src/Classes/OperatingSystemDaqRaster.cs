/*
 * Named DAQ raster of the operating system, with a rate and a raster index. The rate is validated
 * against a divisibility constraint reported as an error, and change notifications mark only this
 * object dirty.
 */
using System.Xml.Serialization;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Definitions.SteeringLogic;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    internal class OperatingSystemDaqRaster : NamedSimulationObject, IOperatingSystemDaqRaster
    {
        #region properties

        /// <summary>
        /// Rate of OperatingSystemDaqRaster.
        /// </summary>
        [Validation(Constraints.DivisibilityConstraint, OverriddenSeverity = ConstraintSeverity.Error)]
        public double Rate { get; set; }

        /// <summary>
        /// RasterIndex of OperatingSystemDaqRaster.
        /// </summary>
        public uint RasterIndex { get; set; }

        #endregion
        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Sets the local flag only; no parent is notified from here.
            this.IsDirty = true;
        }
    }
}
