using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// Remembers what a cmdlet has written, to report the requested names that matched nothing.
   /// </summary>
   public class OutputHelper
   {
      private readonly List<object> _output = new List<object>();

      /// <summary>
      /// Records an object written by the cmdlet.
      /// </summary>
      public void Add(object obj)
      {
         if (obj == null)
            return;
         lock (_output)
         {
            _output.Add(obj);
         }
      }

      public void ReportErrorIfNotFound(string[] values)
      {
         ReportErrorIfNotFound(values, null);
      }

      /// <summary>
      /// Reports an object-not-found error for every value without wildcards that equals
      /// (ignoring case) the property of no written object. Without a property, "Name" is read.
      /// </summary>
      public void ReportErrorIfNotFound(string[] values, PropertyInfo property)
      {
         if (values == null)
            return;

         var found = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
         lock (_output)
         {
            foreach (object obj in _output)
            {
               object value = GetValue(obj, property);
               if (value != null)
                  found.Add(value.ToString());
            }
         }

         foreach (string value in values)
         {
            if (value == null || WildcardPattern.ContainsWildcardCharacters(value) || found.Contains(value))
               continue;
            CoreServiceFactory.CoreService.ErrorService.ProcessError(new VimException(
               "Core_OutputHelper_ReportErrorIfNotFound_ObjectNotFound", ErrorCategory.ObjectNotFound,
               string.Format("Could not find any object with {0} '{1}'.", property == null ? "Name" : property.Name, value),
               VimExceptionSeverity.Error, value));
         }
      }

      private static object GetValue(object obj, PropertyInfo property)
      {
         if (property != null && property.DeclaringType.IsInstanceOfType(obj))
            return property.GetValue(obj, null);
         PSPropertyInfo psProperty = PSObject.AsPSObject(obj).Properties[property == null ? "Name" : property.Name];
         return psProperty == null ? null : psProperty.Value;
      }
   }
}
