namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base
{
   /// <summary>
   /// Base class of simulation objects that carry a name.
   /// </summary>
   public abstract class NamedSimulationObject : SimulationObject, INamedSimulationObject
   {
      /// <summary>
      /// The name of this simulation object.
      /// </summary>
      private string name;

      /// <inheritdoc />
      public virtual string Name
      {
         get
         {
            return this.name;
         }
         set
         {
            this.SetPropertyValue(ref this.name, value, () => { }, this.NotifyPropertyChangedEx);
         }
      }
   }
}
