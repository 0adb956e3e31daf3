using System.Collections.Generic;
using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Reading the results of the property collector.
   /// </summary>
   internal static class MoGetterHelper
   {
      /// <summary>
      /// The properties of a result by path; names are decoded. A null set gives an empty
      /// dictionary.
      /// </summary>
      public static Dictionary<string, object> ExtractProperties(DynamicProperty[] propSet)
      {
         var result = new Dictionary<string, object>();
         foreach (DynamicProperty property in propSet ?? new DynamicProperty[0])
         {
            result[property.Name] = property.Name == "name" ? MoServiceImpl.DecodeViName(property.Val as string) : property.Val;
         }
         return result;
      }
   }
}
