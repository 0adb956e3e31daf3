/*
 * Exposes one shared ResourceService that reads localized strings from this assembly's Strings
 * resource. It is created once, in a static readonly field.
 */
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   public static class ResourceHelper
   {
      #region Properties

      public static ResourceService ResourceService
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _resourceService;
         }
      }

      #endregion

      #region Fields

      private static readonly ResourceService _resourceService = new ResourceService(
                "EvteTo.VimAutomation.vROps.Impl.Resources.Strings",
                Assembly.GetExecutingAssembly());

      #endregion
   }
}
