using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    /// <summary>
    /// A VPU port with one data element per array index; the elements follow <see cref="ArraySize"/>.
    /// </summary>
    internal class VectorialVpuPort : VpuPortBase, IVectorialVpuPort
    {
        /// <summary>
        /// The data elements of the port.
        /// </summary>
        private readonly ReadOnlyElementCollection<IVpuPortDataElement> elements;

        /// <summary>
        /// The number of elements of the port.
        /// </summary>
        private uint arraySize;

        /// <summary>
        /// Initializes a new instance of the <see cref="VectorialVpuPort"/> class.
        /// </summary>
        /// <param name="owner">The VPU this port belongs to.</param>
        public VectorialVpuPort(IVpu owner)
            : base(owner)
        {
            this.elements = new ReadOnlyElementCollection<IVpuPortDataElement>();
        }

        /// <inheritdoc />
        public uint ArraySize
        {
            get
            {
                return this.arraySize;
            }
            set
            {
                this.SetPropertyValue(ref this.arraySize, value, this.UpdateElements, this.NotifyPropertyChangedEx);
            }
        }

        /// <inheritdoc />
        public IReadOnlyElementCollection<IVpuPortDataElement> Elements
        {
            get { return this.elements; }
        }

        /// <summary>
        /// Removes the elements at and above the array size and adds the missing ones below it.
        /// </summary>
        private void UpdateElements()
        {
            foreach (var element in this.elements.Where(element => element.ElementIndex >= this.arraySize).ToArray())
            {
                this.elements.Remove(element);
            }

            for (var index = (uint)this.elements.Count; index < this.arraySize; index++)
            {
                this.elements.Add(new VpuPortDataElement(this, index));
            }
        }
    }
}
