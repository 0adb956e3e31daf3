using System;
using System.IO;
using Spring.Http;
using Spring.Http.Converters;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// Converter for bodies that are plain streams, such as the files of a vApp template upload
   /// and download. Any media type is accepted.
   /// </summary>
   public class ContentStreamHttpMessageConverter : AbstractHttpMessageConverter
   {
      public ContentStreamHttpMessageConverter()
         : base(MediaType.ALL)
      {
      }

      protected override bool Supports(Type type)
      {
         return typeof(Stream).IsAssignableFrom(type);
      }

      protected override MediaType GetDefaultContentType(Type type)
      {
         return new MediaType("application", "octet-stream");
      }

      protected override long? GetContentLength(object content, MediaType contentType)
      {
         Stream stream = (Stream)content;
         if (stream.CanSeek)
         {
            return stream.Length - stream.Position;
         }
         return null;
      }

      /// <summary>
      /// The response is closed once it is read, so the body is copied into memory first.
      /// </summary>
      protected override T ReadInternal<T>(IHttpInputMessage message)
      {
         MemoryStream result = new MemoryStream();
         message.Body.CopyTo(result);
         result.Position = 0;
         return result as T;
      }

      protected override void WriteInternal(object content, IHttpOutputMessage message)
      {
         Stream source = (Stream)content;
         message.Body = target => source.CopyTo(target);
      }
   }
}
