/*
 * Gives the assembly one shared resource service for its Strings resources, created once when the
 * class is first used.
 */
using EvteTo.VimAutomation.Sdk.Util10;
using System.Reflection;

namespace EvteTo.VimAutomation.PCloud.Commands
{
   internal static class ResourceHelper
   {
      private static ResourceService _resourceService =
         new ResourceService(
            "EvteTo.VimAutomation.PCloud.Commands.Resources.Strings",
            Assembly.GetExecutingAssembly());
      
      public static ResourceService ResourceService
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return _resourceService; }
      }
   }
}
