using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// How an object kind maps to the server: the managed object type name, the implementing type,
   /// the distinguished-name key and the property paths read for it, each with the API version it
   /// needs (Unknown and Ignore: read whatever the version).
   /// </summary>
   public class ManagedClassInfo
   {
      public ManagedClassInfo(string typeName, Type type, string distinguishedNameKey, Dictionary<string, ApiVersion> properties)
      {
         TypeName = typeName;
         Type = type;
         DistinguishedNameKey = distinguishedNameKey;
         Properties = properties ?? new Dictionary<string, ApiVersion>();
      }

      public string TypeName { get; private set; }

      public Type Type { get; private set; }

      public string DistinguishedNameKey { get; private set; }

      public Dictionary<string, ApiVersion> Properties { get; private set; }

      /// <summary>
      /// The path by which objects of this kind are found among related objects: the type name.
      /// </summary>
      public string MoPath
      {
         get { return TypeName; }
      }

      /// <summary>
      /// The property paths that a server of the given API version has.
      /// </summary>
      public string[] GetPropertiesByApiVersion(ApiVersion serverVersion)
      {
         return Properties
            .Where(p => p.Value == null || ReferenceEquals(p.Value, ApiVersion.Unknown) || p.Value.Contains(serverVersion))
            .Select(p => p.Key)
            .ToArray();
      }
   }
}
