using System.Collections.Generic;
using System.Management.Automation;

namespace EvteTo.VimAutomation.Sdk.Util10Ps
{
   /// <summary>
   /// Wildcard matching of names, as the Name filters of the cmdlets do it (case-insensitive).
   /// </summary>
   public static class CommonUtil
   {
      /// <summary>
      /// One case-insensitive wildcard pattern per string; null for null.
      /// </summary>
      public static List<WildcardPattern> CreateMatcher(this IEnumerable<string> patterns)
      {
         if (patterns == null)
            return null;
         var result = new List<WildcardPattern>();
         foreach (string pattern in patterns)
            result.Add(new WildcardPattern(pattern ?? string.Empty, WildcardOptions.IgnoreCase));
         return result;
      }

      /// <summary>
      /// True when value matches one of the patterns. No patterns (null) match every value; a
      /// null value matches no pattern.
      /// </summary>
      public static bool MatchAny(this IEnumerable<WildcardPattern> patterns, string value)
      {
         if (patterns == null)
            return true;
         if (value == null)
            return false;
         foreach (WildcardPattern pattern in patterns)
         {
            if (pattern.IsMatch(value))
               return true;
         }
         return false;
      }

      public static bool MatchAny(this IEnumerable<string> patterns, string value)
      {
         return MatchAny(CreateMatcher(patterns), value);
      }
   }
}
