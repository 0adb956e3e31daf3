using System.Globalization;
using System.Reflection;
using System.Resources;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Reads the strings of one resource set (a Strings.resx of a part) by key.
   /// </summary>
   public class ResourceService
   {
      private readonly ResourceManager _resourceManager;

      public ResourceService(string baseName, Assembly assembly)
      {
         _resourceManager = new ResourceManager(baseName, assembly);
      }

      /// <summary>
      /// For a service that finds its strings itself.
      /// </summary>
      protected ResourceService()
      {
      }

      /// <summary>
      /// The string of the current UI culture; null when the key is missing.
      /// </summary>
      public virtual string GetString(string name)
      {
         try
         {
            return _resourceManager.GetString(name, CultureInfo.CurrentUICulture);
         }
         catch (MissingManifestResourceException)
         {
            return null;
         }
      }
   }
}
