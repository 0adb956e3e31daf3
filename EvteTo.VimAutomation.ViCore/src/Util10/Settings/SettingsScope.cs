using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Util10.Settings.Common
{
   /// <summary>
   /// Helpers for <see cref="ConfigurationScope"/> flags.
   /// </summary>
   public static class SettingsScope
   {
      /// <summary>
      /// True when scope contains flag. No scope given means the session scope.
      /// </summary>
      public static bool IsFlagSpecified(ConfigurationScope? scope, ConfigurationScope flag)
      {
         var effectiveScope = scope ?? ConfigurationScope.Session;
         return (effectiveScope & flag) == flag;
      }
   }
}
