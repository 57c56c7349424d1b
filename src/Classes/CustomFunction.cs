/*
 * Named simulation object for a custom function; any property-change notification routed to it
 * marks it dirty.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    internal class CustomFunction : NamedSimulationObject, ICustomFunction
    {
        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only this object's flag is set; nothing here passes the change on to a parent.
            this.IsDirty = true;
        }
    }
}
