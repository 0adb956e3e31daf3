// Replacement of the Spring.NET REST client written for this project: expands URI templates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Expands the "{name}" variables of a URI template with percent-encoded values, taken in order
   /// of appearance or by name. A null value expands to nothing.
   /// </summary>
   internal static class UriTemplate
   {
      private static readonly Regex VariablePattern = new Regex(@"\{([^/{}]+?)\}", RegexOptions.Compiled);

      public static Uri Expand(string uriTemplate, object[] uriVariables)
      {
         int index = 0;
         string expanded = VariablePattern.Replace(uriTemplate ?? String.Empty, match =>
         {
            if (uriVariables == null || index >= uriVariables.Length)
            {
               throw new ArgumentException(String.Format(
                  "Not enough variable values available to expand '{0}'", match.Groups[1].Value));
            }
            return Encode(uriVariables[index++]);
         });
         return CreateUri(expanded);
      }

      public static Uri Expand(string uriTemplate, IDictionary<string, object> uriVariables)
      {
         string expanded = VariablePattern.Replace(uriTemplate ?? String.Empty, match =>
         {
            object value;
            if (uriVariables == null || !uriVariables.TryGetValue(match.Groups[1].Value, out value))
            {
               throw new ArgumentException(String.Format(
                  "'uriVariables' dictionary has no value for '{0}'", match.Groups[1].Value));
            }
            return Encode(value);
         });
         return CreateUri(expanded);
      }

      private static string Encode(object value)
      {
         return value == null ? String.Empty : Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture));
      }

      /// <summary>
      /// A URI with a scheme is absolute; anything else, including a path that starts with "/",
      /// is relative.
      /// </summary>
      private static Uri CreateUri(string uri)
      {
         Uri result;
         if (!uri.StartsWith("/", StringComparison.Ordinal) && Uri.TryCreate(uri, UriKind.Absolute, out result))
         {
            return result;
         }
         return new Uri(uri, UriKind.Relative);
      }
   }
}
