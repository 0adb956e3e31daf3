// Replacement of the Spring.NET REST client written for this project: the base of the XML converters.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Spring.Http.Converters.Xml
{
   /// <summary>
   /// Base of the XML converters: opens an XmlReader on the body for ReadXml and an XmlWriter, in the
   /// charset of the Content-Type (UTF-8 when none is given), for WriteXml. By default it handles
   /// application/xml, text/xml and application/*+xml.
   /// </summary>
   public abstract class AbstractXmlHttpMessageConverter : AbstractHttpMessageConverter
   {
      protected AbstractXmlHttpMessageConverter()
         : base(MediaType.APPLICATION_XML, MediaType.TEXT_XML, MediaType.APPLICATION_WILDCARD_XML)
      {
      }

      protected AbstractXmlHttpMessageConverter(params MediaType[] supportedMediaTypes)
         : base(supportedMediaTypes)
      {
      }

      protected override T ReadInternal<T>(IHttpInputMessage message)
      {
         XmlReaderSettings settings = new XmlReaderSettings();
         settings.CloseInput = false;
         try
         {
            using (XmlReader xmlReader = XmlReader.Create(message.Body, settings))
            {
               return ReadXml<T>(xmlReader);
            }
         }
         catch (XmlException ex)
         {
            throw new HttpMessageNotReadableException(String.Format("Could not read [{0}]", typeof(T)), ex);
         }
         catch (InvalidOperationException ex)
         {
            throw new HttpMessageNotReadableException(String.Format("Could not read [{0}]", typeof(T)), ex);
         }
      }

      protected override void WriteInternal(object content, IHttpOutputMessage message)
      {
         MediaType contentType = message.Headers.ContentType;
         Encoding charSet = (contentType == null ? null : contentType.CharSet) ?? new UTF8Encoding(false);
         message.Body = stream =>
         {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = charSet;
            settings.CloseOutput = false;
            try
            {
               using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
               {
                  WriteXml(xmlWriter, content);
               }
            }
            catch (InvalidOperationException ex)
            {
               throw new HttpMessageNotWritableException(String.Format("Could not write [{0}]", content.GetType()), ex);
            }
         };
      }

      /// <summary>
      /// Reads the object at the reader's position.
      /// </summary>
      protected abstract T ReadXml<T>(XmlReader xmlReader) where T : class;

      /// <summary>
      /// Writes the content as an XML document.
      /// </summary>
      protected abstract void WriteXml(XmlWriter xmlWriter, object content);
   }
}
