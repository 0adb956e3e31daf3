using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Reads the customization metadata: the XML files in the <c>Customization</c> folder beside
   /// this assembly, each holding <c>Type</c> elements (attribute <c>Name</c>: the full or short
   /// name of an object type) whose <c>HintPath</c> elements name further server properties to
   /// retrieve with objects of that type.
   /// </summary>
   public static class CustomizationMetadataHelper
   {
      private static readonly Lazy<ILookup<string, string>> s_hintPaths = new Lazy<ILookup<string, string>>(ReadHintPaths);

      /// <summary>
      /// The hint paths given for the type (by full name, else by name); null when none.
      /// </summary>
      public static List<string> GetHintPathForType(Type type)
      {
         var paths = s_hintPaths.Value[type.FullName].Concat(s_hintPaths.Value[type.Name]).Distinct().ToList();
         return paths.Count > 0 ? paths : null;
      }

      private static ILookup<string, string> ReadHintPaths()
      {
         string folder = Path.Combine(Path.GetDirectoryName(typeof(CustomizationMetadataHelper).Assembly.Location) ?? ".", "Customization");
         var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0];
         return files
            .SelectMany(file => XDocument.Load(file).Descendants("Type"))
            .SelectMany(type => type.Elements("HintPath").Select(path => new { Name = (string)type.Attribute("Name"), Path = path.Value.Trim() }))
            .Where(hint => hint.Name != null && hint.Path.Length > 0)
            .ToLookup(hint => hint.Name, hint => hint.Path);
      }
   }
}
