/*
 * Offers one shared resource service that finds a key in the Strings resources of the loaded
 * assemblies whose names start with the module prefix. Each lookup first rescans the app domain
 * and adds a service for any resource not seen before, so assemblies loaded later are picked up.
 * It then asks the services in turn and returns the first non-null text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvteTo.VimAutomation.Sdk.Util10.ErrorHandling
{
   /// <summary>
   /// The resource service of the module's shared texts: it finds a key in the Strings resources
   /// of every loaded module assembly.
   /// </summary>
   public static class ResourceHelper
   {
      private static readonly ResourceService s_resourceService = new ModuleResourceService();

      public static ResourceService ResourceService
      {
         get { return s_resourceService; }
      }

      private class ModuleResourceService : ResourceService
      {
         private const string ModuleAssemblyPrefix = "EvteTo.VimAutomation.";
         private const string StringsResourceSuffix = ".Strings.resources";

         /// <summary>
         /// Keyed by manifest resource name, so a rescan creates no second service for the same
         /// resource; all access locks on this dictionary.
         /// </summary>
         private readonly Dictionary<string, ResourceService> _services = new Dictionary<string, ResourceService>();

         public override string GetString(string name)
         {
            // When two resources hold the key, the one enumerated first wins, in dictionary order.
            foreach (ResourceService service in GetServices())
            {
               string text = service.GetString(name);
               if (text != null)
                  return text;
            }
            return null;
         }

         /// <summary>
         /// One service per Strings resource of the module assemblies loaded so far.
         /// </summary>
         private List<ResourceService> GetServices()
         {
            lock (_services)
            {
               foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
               {
                  if (assembly.IsDynamic || !assembly.GetName().Name.StartsWith(ModuleAssemblyPrefix, StringComparison.Ordinal))
                     continue;
                  foreach (string resourceName in assembly.GetManifestResourceNames())
                  {
                     if (!resourceName.EndsWith(StringsResourceSuffix, StringComparison.Ordinal) || _services.ContainsKey(resourceName))
                        continue;
                     // "EvteTo.VimAutomation.Core.Strings.resources" gives the base name
                     // "EvteTo.VimAutomation.Core.Strings", the form ResourceManager takes.
                     string baseName = resourceName.Substring(0, resourceName.Length - ".resources".Length);
                     _services.Add(resourceName, new ResourceService(baseName, assembly));
                  }
               }
               return new List<ResourceService>(_services.Values);
            }
         }
      }
   }
}
