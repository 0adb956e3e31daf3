// Replacement of the Spring.NET REST client written for this project: the XmlSerializer body converter.
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Spring.Http.Converters.Xml
{
   /// <summary>
   /// Reads and writes, with XmlSerializer, types that have a public parameterless constructor (as
   /// XmlSerializer needs). By default it handles application/xml, text/xml and application/*+xml.
   /// </summary>
   public class XmlSerializableHttpMessageConverter : AbstractXmlHttpMessageConverter
   {
      public XmlSerializableHttpMessageConverter()
      {
      }

      public XmlSerializableHttpMessageConverter(params MediaType[] supportedMediaTypes)
         : base(supportedMediaTypes)
      {
      }

      protected override bool Supports(Type type)
      {
         return type.GetConstructor(Type.EmptyTypes) != null;
      }

      protected override T ReadXml<T>(XmlReader xmlReader)
      {
         XmlSerializer serializer = new XmlSerializer(typeof(T));
         return (T)serializer.Deserialize(xmlReader);
      }

      protected override void WriteXml(XmlWriter xmlWriter, object content)
      {
         XmlSerializer serializer = new XmlSerializer(content.GetType());
         serializer.Serialize(xmlWriter, content);
      }
   }
}
