using System;
using System.ComponentModel;
using System.Drawing;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
   /// <summary>
   /// Class for the representation of a virtual processing unit port data element
   /// </summary>
   internal class VpuPortDataElement : NamedSimulationObject, IVpuPortDataElement
   {
      #region Fields
      /// <summary>
      /// Owner of the virtual processing unit port data element
      /// </summary>
      private readonly IVpuPortBase owner;

      /// <summary>
      /// Index of the port data element in array ports
      /// </summary>
      private readonly uint elementIndex;

      /// <summary>
      /// Initial Value of the port data element
      /// </summary>
      private double initialValue;

      /// <summary>
      /// This reference identifies the signal or variable, this pin data element is connected to
      /// </summary>
      private SimulationObjectReference<IVpuPortDataElement> sourceElementReference;
      #endregion

      #region Construct and Destruct

      /// <summary>
      /// Initializes a new instance of the VpuPortDataElement class.
      /// </summary>
      /// <param name="owner">The virtual processing unit port, this simulation object will belong to.</param>
      /// <param name="elementIndex">Index of the element of virtual processing unit port.</param>
      public VpuPortDataElement(IVpuPortBase owner, uint elementIndex)
      {
         this.owner = owner;
         this.elementIndex = elementIndex;

         // set default name
         var index = string.Empty;
         // Only elements of a vectorial port carry their index in the default name; a scalar
         // port's element gets an empty index, so the resource format string is filled with
         // nothing.
         if (owner is IVectorialVpuPort)
         {
            index = Convert.ToString(elementIndex, System.Globalization.CultureInfo.InvariantCulture);
         }

         // The name is assigned before the PropertyChanged handler is attached, so setting the
         // default name does not mark the owner dirty.
         Name = string.Format(ObjectModelResources.VpuPortDataElementDefaultName, index);

         // Eventhandler for PropertyChanged events
         PropertyChanged += NotifyDirtyFlag;

         // The reference starts with no target and a check that accepts any non-null element, so
         // SourceElementReference reads as null until a source is assigned.
         sourceElementReference = new SimulationObjectReference<IVpuPortDataElement>(
            arg => true);
      }

      /// <summary>
      /// Initializes a new instance of the VpuPortDataElement class.
      /// </summary>
      /// <param name="owner">The virtual processing unit port, this simulation object will belong to.</param>
      /// <remarks>This constructor initializes the element index to 0</remarks>
      public VpuPortDataElement(IVpuPortBase owner)
         : this(owner, 0)
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the internal access index for this element.
      /// An element of an array (or one of several elements for scalar) value)
      /// An internal access index of 2 on an vectorial element is the third element in an value array.
      /// </summary>
      public uint InternalAccessIndex
      {
         get
         {
            // The element index is only added for vectorial ports; every element of a scalar port
            // shares the port's AccessIndex.
            uint arrayIndex = 0;
            if (owner is IVectorialVpuPort)
            {
               arrayIndex = elementIndex;
            }

            // Example: a vectorial port with AccessIndex 10 gives element 2 the internal index 12.
            // Convert.ToUInt32 throws OverflowException if the sum does not fit in a uint.
            return Convert.ToUInt32(this.owner.AccessIndex + arrayIndex);
         }
      }

      /// <summary>
      /// Gets the internal array access index for this port element.
      /// </summary>
      public uint ElementIndex
      {
         get { return this.elementIndex; }
      }

      /// <summary>
      /// Gets or sets a value indicating whether this port element is connected
      /// </summary>
      public bool IsConnected { get; set; }

      /// <summary>
      /// Gets or sets the optional reference to the source element of the virtual processing unit port.
      /// </summary>
      /// <value>
      /// The reference to the source element.
      /// </value>
      [Reference]
      public IVpuPortDataElement SourceElementReference
      {
         get
         {
            // A reference whose target is null, or which fails its check, is reported as null
            // rather than as a stale object.
            if (sourceElementReference.IsReferenceValid())
            {
               return sourceElementReference.Reference;
            }

            return null;
         }

         set
         {
            // A new reference object is created on every set instead of updating Reference, so any
            // cached validity result from the old reference is discarded along with it.
            sourceElementReference = new SimulationObjectReference<IVpuPortDataElement>(
               arg => true,
               value);
         }
      }

      /// <summary>
      /// Gets or sets the initial value of the data element. ( Range -1e100E to 1e100 ).
      /// </summary>
      /// <value>
      /// Initial value.
      /// </value>
      [Validation(Constraints.RealNumericRangeConstraint, OverriddenSeverity = ConstraintSeverity.Info)]
      public double InitialValue
      {
         get
         {
            return this.initialValue;
         }

         set
         {
            // The empty callback means no extra work runs when the value changes; change
            // notification goes through NotifyPropertyChangedEx.
            this.SetPropertyValue(ref this.initialValue, value, () => { }, NotifyPropertyChangedEx, null);
         }
      }

      /// <summary>
      /// Gets the virtual processing unit port objects belonging to this simulation object.
      /// </summary>
      [Validation(Constraints.IsNotNullConstraint, ExecutionPhase = ValidationPhase.General, OverriddenSeverity = ConstraintSeverity.Info)]
      public IVpuPortBase Owner
      {
         get
         {
            return this.owner;
         }
      }

      /// <summary>
      /// Gets the default icon that may be shown graphically in the GUI.
      /// </summary>
      /// <value>
      /// Icon for Virtual processing unit port instance object
      /// </value>
      /// <exception cref="System.Exception">Thrown if owner direction is not set properly</exception>
      public Image TypeIcon
      {
         get
         {
            // Any Direction value outside the three listed cases makes the getter throw, so
            // reading the icon requires the owner's direction to be set first.
            switch (this.owner.Direction)
            {
               case VpuPortDirection.Input:
                  return ObjectModelResources.VpuPortIn;

               case VpuPortDirection.InputOutput:
                  return ObjectModelResources.VpuPortInOut;

               case VpuPortDirection.Output:
                  return ObjectModelResources.VpuPortOut;

               default:
                  throw new Exception("VpuPort: Direction not set");
            }
         }
      }
      #endregion

      #region ISimulationObject implementation
      /// <summary>
      /// Notifies the owner of changes to the object.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance
      /// containing the event data.</param>
      public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         // Changes are forwarded up to the owning port; only an element without an owner keeps its
         // own dirty flag.
         if (null != this.Owner)
         {
            // Notify owner
            this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
         }
         else
         {
            // This is an standalone object, so mark it dirty
            IsDirty = true;
         }
      }
      #endregion

      #region IValidatableObject implementation
      /// <inheritdoc />
      public new ConstraintSeverity? Validate(ValidationPhase currentPhase)
      {
         ConstraintSeverity? result = null;
         var vectorialVpuPort = Owner as IVectorialVpuPort;
         // Scalar ports skip this check entirely and always return null.
         if (vectorialVpuPort != null)
         {
            // Check if the access index is too big for the port array. This check
            // is needed because the internal access vector considers all elements in
            // the port arrays. It might happen that the closer or codegeneration ignores
            // virtual processing unit ports and their data elements from this port
            // so the access vector won't have enough elements.
            // Why can this happen: when two ports, say a ScalarVpuPortIn A and a 
            // VectorialVpuPortIn B are connected then signal vector (which contains
            // information about the connections) is "shortend" because of two reasons:
            // 1. A scalar value cannot be used to write in an array
            // 2. An array cannot be used to write in an scalar
            // The signal vector is used to determine the access vectors for ports and
            // since it has been "shortend" the access vector might not contain references for all
            // elements of a vectorial VPU port (when there are different array sizes).
            if (this.elementIndex >= vectorialVpuPort.ArraySize)
            {
               // Convert.ToInt32 throws if the index or the array size exceeds int.MaxValue.
               OffSimMessageForwarder.Submit(new VpuPortConnectionInvalidMessage(vectorialVpuPort.Name, vectorialVpuPort.Id, Convert.ToInt32(this.elementIndex), Convert.ToInt32(vectorialVpuPort.ArraySize)));
               // Example: an element index of 4 on a port with ArraySize 4 is out of range,
               // because valid indices are 0 to 3.
               result = ConstraintSeverity.Info;
            }
         }

         return result;
      }
      #endregion
   }
}
