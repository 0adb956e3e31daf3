/*
 * Exposes one static ResourceService over this assembly's Strings resources, created by the static
 * field initializer.
 */
using EvteTo.VimAutomation.Sdk.Util10;
using System.Reflection;

namespace EvteTo.VimAutomation.vROps.Commands
{
    internal static class ResourceHelper
    {
        private static ResourceService _resourceService = new ResourceService("EvteTo.VimAutomation.vROps.Commands.Resources.Strings", Assembly.GetExecutingAssembly());

        public static ResourceService ResourceService
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _resourceService; }
        }
    }
}
