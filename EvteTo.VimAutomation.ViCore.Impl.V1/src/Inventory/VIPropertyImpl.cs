/*
 * Holds a user-added property as four strings fixed in the constructor; ToString gives just the
 * name.
 */
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A property the user added to an object type.
   /// </summary>
   public class VIPropertyImpl : VIProperty
   {
      public VIPropertyImpl(string name, string retrievingType, string declaringType, string value)
      {
         Name = name;
         RetrievingType = retrievingType;
         DeclaringType = declaringType;
         Value = value;
      }

      public string Name { get; private set; }

      public string DeclaringType { get; private set; }

      public string RetrievingType { get; private set; }

      public string Value { get; private set; }

      public override string ToString()
      {
         // Returns only the name, so the property shows by name in text output.
         return Name;
      }
   }
}
