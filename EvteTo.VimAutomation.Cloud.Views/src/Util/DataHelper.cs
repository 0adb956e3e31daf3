using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// The maps between XML element names, schema types, view types and media types, built once
   /// by reflection over the schema and view assemblies.
   /// </summary>
   /// <remarks>
   /// Element names come from the XmlRoot attributes of the schema types. A schema type is tied to
   /// the view that has a (schema type, CloudClient) constructor for it. Media types follow the
   /// server's naming: "application/vnd.evteto.vcloud.vApp+xml" for the VApp element of the main
   /// namespace, "application/vnd.evteto.admin.catalog+xml" for AdminCatalog, and
   /// "application/vnd.evteto.admin.vmwProviderVdc+xml" for the extension namespace.
   /// </remarks>
   public class DataHelper : EvteTo.VimAutomation.Cloud.Shared.DataHelper
   {
      private const string MEDIA_TYPE_PREFIX = "application/vnd.evteto.";
      private const string MEDIA_TYPE_SUFFIX = "+xml";
      private const string ADMIN_ELEMENT_PREFIX = "Admin";
      private const string EXTENSION_NAMESPACE_PART = "/extension/";

      /// <summary>
      /// Media type names that do not follow the element name.
      /// </summary>
      private static readonly Dictionary<string, string> IRREGULAR_MEDIA_TYPE_NAMES = new Dictionary<string, string>
      {
         { "AdminOrg", "admin.organization" },
         { "QueryResultRecords", "vcloud.query.records" },
         { "QueryList", "vcloud.query.queryList" },
         { "VCloud", "admin.vcloud" },
      };

      private static readonly DataHelper _instance = new DataHelper();

      private readonly Dictionary<string, Type> _elementNameToSchemaTypeMap = new Dictionary<string, Type>();
      private readonly Dictionary<string, Type> _schemaTypeNameToViewTypeMap = new Dictionary<string, Type>();
      private readonly Dictionary<string, Type> _mediaTypeToViewTypeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
      private readonly Dictionary<Type, string> _schemaTypeToMediaTypeMap = new Dictionary<Type, string>();

      /// <summary>
      /// The single instance used by the views and by the XML converter.
      /// </summary>
      public static DataHelper Instance
      {
         get
         {
            return _instance;
         }
      }

      private DataHelper()
      {
         BuildSchemaTypeNameToViewTypeMap();
         foreach (Type schemaType in typeof(ResourceType).Assembly.GetTypes())
         {
            XmlRootAttribute root = schemaType.GetCustomAttribute<XmlRootAttribute>(false);
            if (root == null || String.IsNullOrEmpty(root.ElementName))
            {
               continue;
            }
            _elementNameToSchemaTypeMap[String.Format("{0} {1}", root.Namespace, root.ElementName)] = schemaType;

            string mediaType = BuildMediaType(root.ElementName, root.Namespace);
            _schemaTypeToMediaTypeMap[schemaType] = mediaType;
            Type viewType = GetViewType(schemaType);
            if (viewType != null && !_mediaTypeToViewTypeMap.ContainsKey(mediaType))
            {
               _mediaTypeToViewTypeMap[mediaType] = viewType;
            }
         }
      }

      public Dictionary<string, Type> ElementNameToSchemaTypeMap
      {
         get
         {
            return _elementNameToSchemaTypeMap;
         }
      }

      public Dictionary<string, Type> SchemaTypeNameToViewTypeMap
      {
         get
         {
            return _schemaTypeNameToViewTypeMap;
         }
      }

      public Dictionary<string, Type> MediaTypeToViewTypeMap
      {
         get
         {
            return _mediaTypeToViewTypeMap;
         }
      }

      public Dictionary<Type, string> SchemaTypeToMediaTypeMap
      {
         get
         {
            return _schemaTypeToMediaTypeMap;
         }
      }

      public Type GetSchemaTypeByElementName(string elementName, string namespaceURI)
      {
         Type result;
         _elementNameToSchemaTypeMap.TryGetValue(String.Format("{0} {1}", namespaceURI, elementName), out result);
         return result;
      }

      /// <summary>
      /// Returns the media type that the server uses for a view type, or null when the view type
      /// has no root element of its own.
      /// </summary>
      public string GetMediaTypeByViewType(Type viewType)
      {
         foreach (KeyValuePair<string, Type> entry in _mediaTypeToViewTypeMap)
         {
            if (entry.Value == viewType)
            {
               return entry.Key;
            }
         }
         return null;
      }

      private static string BuildMediaType(string elementName, string xmlNamespace)
      {
         string name;
         if (!IRREGULAR_MEDIA_TYPE_NAMES.TryGetValue(elementName, out name))
         {
            if (xmlNamespace != null && xmlNamespace.Contains(EXTENSION_NAMESPACE_PART))
            {
               // Extension elements already start with "VMW": VMWProviderVdc gives vmwProviderVdc.
               name = "admin." + LowerFirst(elementName);
            }
            else if (elementName.StartsWith(ADMIN_ELEMENT_PREFIX) && elementName.Length > ADMIN_ELEMENT_PREFIX.Length)
            {
               name = "admin." + LowerFirst(elementName.Substring(ADMIN_ELEMENT_PREFIX.Length));
            }
            else
            {
               name = "vcloud." + LowerFirst(elementName);
            }
         }
         return MEDIA_TYPE_PREFIX + name + MEDIA_TYPE_SUFFIX;
      }

      private static string LowerFirst(string name)
      {
         // "VMWProviderVdc" gives "vmwProviderVdc" and "VApp" gives "vApp": a run of capitals
         // longer than two letters is lowered up to the start of the next word.
         int upper = 0;
         while (upper < name.Length && Char.IsUpper(name[upper]))
         {
            upper++;
         }
         int lowerCount = upper > 2 && upper < name.Length ? upper - 1 : 1;
         return name.Substring(0, lowerCount).ToLowerInvariant() + name.Substring(lowerCount);
      }

      private Type GetViewType(Type schemaType)
      {
         Type viewType;
         if (!_schemaTypeNameToViewTypeMap.TryGetValue(schemaType.Name, out viewType))
         {
            viewType = typeof(SchemaConvertable).Assembly.GetType(
               String.Format("{0}.{1}", typeof(SchemaConvertable).Namespace, schemaType.Name.Replace("Type", "")));
         }
         return viewType;
      }

      /// <summary>
      /// Ties each schema type to the view that can be built from it, found through the views'
      /// (schema type, CloudClient) constructors. When several views take the same schema type,
      /// the one named after the schema type wins, else the most derived one.
      /// </summary>
      private void BuildSchemaTypeNameToViewTypeMap()
      {
         Assembly schemaAssembly = typeof(ResourceType).Assembly;
         Dictionary<Type, List<Type>> candidates = new Dictionary<Type, List<Type>>();
         foreach (Type viewType in typeof(SchemaConvertable).Assembly.GetTypes())
         {
            if (viewType.IsAbstract || !typeof(SchemaConvertable).IsAssignableFrom(viewType))
            {
               continue;
            }
            foreach (ConstructorInfo ctor in viewType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
               ParameterInfo[] parameters = ctor.GetParameters();
               if (parameters.Length == 0 || parameters.Length > 2 || parameters[0].ParameterType.Assembly != schemaAssembly)
               {
                  continue;
               }
               if (parameters.Length == 2 && parameters[1].ParameterType != typeof(CloudClient))
               {
                  continue;
               }
               List<Type> list;
               if (!candidates.TryGetValue(parameters[0].ParameterType, out list))
               {
                  list = new List<Type>();
                  candidates[parameters[0].ParameterType] = list;
               }
               if (!list.Contains(viewType))
               {
                  list.Add(viewType);
               }
            }
         }
         foreach (KeyValuePair<Type, List<Type>> entry in candidates)
         {
            string conventionName = entry.Key.Name.Replace("Type", "");
            Type chosen = entry.Value.FirstOrDefault(t => t.Name == conventionName)
                          ?? entry.Value.OrderByDescending(GetDepth).First();
            _schemaTypeNameToViewTypeMap[entry.Key.Name] = chosen;
         }
      }

      private static int GetDepth(Type type)
      {
         int depth = 0;
         for (Type t = type; t != null; t = t.BaseType)
         {
            depth++;
         }
         return depth;
      }
   }
}
