// Replacement of the Spring.NET REST client written for this project: the string body converter.
using System;
using System.IO;
using System.Text;

namespace Spring.Http.Converters
{
   /// <summary>
   /// Reads and writes string bodies of any media type, in the charset of the Content-Type
   /// (UTF-8 when none is given). Written strings go out as "text/plain;charset=utf-8".
   /// </summary>
   public class StringHttpMessageConverter : AbstractHttpMessageConverter
   {
      private static readonly Encoding DefaultCharSet = new UTF8Encoding(false);

      public StringHttpMessageConverter()
         : base(new MediaType("text", "plain", DefaultCharSet), MediaType.ALL)
      {
      }

      protected override bool Supports(Type type)
      {
         return type == typeof(string);
      }

      protected override T ReadInternal<T>(IHttpInputMessage message)
      {
         using (StreamReader reader = new StreamReader(message.Body, GetCharSet(message.Headers.ContentType)))
         {
            return reader.ReadToEnd() as T;
         }
      }

      protected override long? GetContentLength(object content, MediaType contentType)
      {
         return GetCharSet(contentType).GetByteCount((string)content);
      }

      protected override void WriteInternal(object content, IHttpOutputMessage message)
      {
         byte[] bytes = GetCharSet(message.Headers.ContentType).GetBytes((string)content);
         message.Body = stream => stream.Write(bytes, 0, bytes.Length);
      }

      private static Encoding GetCharSet(MediaType contentType)
      {
         Encoding charSet = contentType == null ? null : contentType.CharSet;
         return charSet ?? DefaultCharSet;
      }
   }
}
