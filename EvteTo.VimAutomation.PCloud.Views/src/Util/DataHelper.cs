using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using EvteTo.VimAutomation.PCloud.Schema;

namespace EvteTo.VimAutomation.PCloud.Views.Util
{
   /// <summary>
   /// The maps between XML element names, schema types and view types of the PI service, built
   /// once by reflection over the schema and view assemblies.
   /// </summary>
   /// <remarks>
   /// Element names come from the XmlRoot attributes of the schema types. A schema type is tied to
   /// the view that has a constructor taking it first. The service sends every body as plain
   /// "application/xml", so no schema or view type has a media type of its own and those two maps
   /// stay empty; the converter then uses its default content type.
   /// </remarks>
   public class DataHelper : EvteTo.VimAutomation.Cloud.Shared.DataHelper
   {
      private static readonly DataHelper _instance = new DataHelper();

      private readonly Dictionary<string, Type> _elementNameToSchemaTypeMap = new Dictionary<string, Type>();
      private readonly Dictionary<string, Type> _schemaTypeNameToViewTypeMap = new Dictionary<string, Type>();
      private readonly Dictionary<string, Type> _mediaTypeToViewTypeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
      private readonly Dictionary<Type, string> _schemaTypeToMediaTypeMap = new Dictionary<Type, string>();

      /// <summary>
      /// The single instance used by the XML converter.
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
         foreach (Type schemaType in typeof(EntityType).Assembly.GetTypes())
         {
            if (schemaType.Namespace != typeof(EntityType).Namespace)
            {
               continue;
            }
            XmlRootAttribute root = schemaType.GetCustomAttribute<XmlRootAttribute>(false);
            if (root != null && !String.IsNullOrEmpty(root.ElementName))
            {
               _elementNameToSchemaTypeMap[String.Format("{0} {1}", root.Namespace, root.ElementName)] = schemaType;
            }
         }

         foreach (Type viewType in typeof(PCloudViewBase).Assembly.GetTypes())
         {
            if (viewType.IsAbstract || !typeof(PCloudViewBase).IsAssignableFrom(viewType))
            {
               continue;
            }
            foreach (ConstructorInfo ctor in viewType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
               ParameterInfo[] parameters = ctor.GetParameters();
               if (parameters.Length > 0 && parameters[0].ParameterType.Namespace == typeof(EntityType).Namespace)
               {
                  _schemaTypeNameToViewTypeMap[parameters[0].ParameterType.Name] = viewType;
               }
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
   }
}
