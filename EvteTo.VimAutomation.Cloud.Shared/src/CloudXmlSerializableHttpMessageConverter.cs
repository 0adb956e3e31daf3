/*
 * Serializes REST bodies to and from XML for Spring.NET. Reads pick the target type from the root
 * element through the DataHelper and reuse cached serializers; writes serialize the content's
 * runtime type through a NilFilteringXmlWriter, and the default content type comes from the
 * DataHelper's map of types to media types.
 */
namespace EvteTo.VimAutomation.Cloud.Shared
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Xml;
   using System.Xml.Serialization;
   using Spring.Http;
   using Spring.Http.Client.Interceptor;
   using Spring.Http.Converters;
   using Spring.Http.Converters.Xml;
   using MediaType = Spring.Http.MediaType;

   public class CloudXmlSerializableHttpMessageConverter : AbstractXmlHttpMessageConverter
   {
      /// <summary>
      /// XmlSerializer cache required to increase perfromance when serializing/deserializing HTTP body.
      /// This cache is common for all connections, so it is supposed that the same types are used for different sites.
      /// </summary>
      private static readonly Dictionary<string, XmlSerializer> _xmlSerializerCache = 
         new Dictionary<string, XmlSerializer>();

      private readonly DataHelper _dataHelper;

      public CloudXmlSerializableHttpMessageConverter(DataHelper dataHelper)
      {
         this._dataHelper = dataHelper;
      }
      public CloudXmlSerializableHttpMessageConverter(DataHelper dataHelper, params MediaType[] supportedMediaTypes)
         : base(supportedMediaTypes)
      {
         this._dataHelper = dataHelper;
      }

      /// <summary>
      /// Returns true for every type, so this converter takes any object whose media type it
      /// supports.
      /// </summary>
      protected override bool Supports(Type type)
      {
         return true;
      }

      protected override MediaType GetDefaultContentType(Type type)
      {
         string schemaTypeMediaType = null;

         // Walks from the given type up its base types until the map has an entry or the root type
         // is reached, so a derived type without its own entry gets its nearest ancestor's media
         // type.
         for (Type t = type; !_dataHelper.SchemaTypeToMediaTypeMap.TryGetValue(t, out schemaTypeMediaType) && t.BaseType != null; t = t.BaseType) ;

         if (!String.IsNullOrEmpty(schemaTypeMediaType))
         {
            // A value such as application/xml splits into the type application and the subtype
            // xml.
            string[] parts = (schemaTypeMediaType).Split('/');
            return new MediaType(parts[0], parts[1]);
         }

         return base.GetDefaultContentType(type);
      }

      protected override T ReadXml<T>(XmlReader xmlReader)
      {
         xmlReader.MoveToContent();
         // The element actually found decides the type, not T, so a body holding a subtype of T is
         // read as that subtype; lookup uses the local name and the namespace bound to the
         // element's prefix.
         var type = _dataHelper.GetSchemaTypeByElementName(xmlReader.LocalName, xmlReader.LookupNamespace(xmlReader.Prefix)) ?? typeof (T);
         // The root attribute copies the incoming element, so the serializer accepts it even when
         // the type's own root name differs.
         var root = new XmlRootAttribute(xmlReader.LocalName)
         {
            Namespace = xmlReader.LookupNamespace(xmlReader.Prefix)
         };
         XmlSerializer serializer = GetXmlSerializer(type, root);
         return serializer.Deserialize(xmlReader) as T;
      }

      public T ConvertFromXml<T>(XmlReader xmlReader) where T : class
      {
         return ReadXml<T>(xmlReader);
      }

      protected override void WriteXml(XmlWriter xmlWriter, object content)
      {
         XmlSerializer serializer = GetXmlSerializerForWrite(content);
         XmlWriter xmlWriterToUse = new NilFilteringXmlWriter(xmlWriter);
         serializer.Serialize(xmlWriterToUse, content);
      }

      private static XmlSerializer GetXmlSerializerForWrite(object content)
      {
         var typeToSerialize = content.GetType();
         return new XmlSerializer(typeToSerialize);
      }

      private Type GetSchemaTypeByElementName(string elementName, string namespaceURI)
      {
         Type type = null;
         _dataHelper.ElementNameToSchemaTypeMap.TryGetValue(String.Format("{0} {1}", namespaceURI, elementName), out type);
         return type;
      }

      private static XmlSerializer GetXmlSerializer(Type type, XmlRootAttribute root)
      {
         XmlSerializer result;
         // Example: type Foo.Task read as element Task in namespace urn:x gives the key
         // Foo.Task:urn:x Task, so one type read under two root names gets two serializers.
         string key = String.Format(CultureInfo.InvariantCulture, "{0}:{1} {2}", type.FullName, root.Namespace, root.ElementName);
         // The dictionary is static and shared by every converter instance, so the lookup and the
         // insert happen under one lock.
         lock (_xmlSerializerCache)
         {
            if (_xmlSerializerCache.ContainsKey(key))
            {
               result = _xmlSerializerCache[key];
            }
            else
            {
               result = new XmlSerializer(type, root);
               _xmlSerializerCache[key] = result;
            }
         }
         return result;
      }
   }
}
