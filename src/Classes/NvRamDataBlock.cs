/*
 * Named description of a non-volatile RAM data block: its length, NvRAM and ROM block ids, and
 * management type. BlockLength must be positive, which is checked in the execute validation phase.
 * Change notifications mark only this object dirty.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    internal class NvRamDataBlock : NamedSimulationObject, INvRamDataBlock
    {
        #region properties
        /// <summary>
        /// BlockLength of NvRamDataBlock.
        /// </summary>
        [Validation(Constraints.Positive, ExecutionPhase = ValidationPhase.Execute)]
        public ulong BlockLength { get; set; }

        /// <summary>
        /// NvRamBlockId of NvRamDataBlock.
        /// </summary>
        public ulong NvRamBlockId { get; set; }

        /// <summary>
        /// RomBlockId of NvRamDataBlock.
        /// </summary>
        public ulong RomBlockId { get; set; }

        /// <summary>
        /// ManagementType of NvRamDataBlock.
        /// </summary>
        public BlockManagementType ManagementType { get; set; }
        #endregion

        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Unlike FileReference, this does not forward the change to any owner; only the local
            // flag is set.
            this.IsDirty = true;
        }
    }
}
