// Replacement of the Spring.NET REST client written for this project: the message converter contract.
using System;
using System.Collections.Generic;

namespace Spring.Http.Converters
{
   /// <summary>
   /// Converts between .NET objects and HTTP message bodies.
   /// </summary>
   public interface IHttpMessageConverter
   {
      /// <summary>
      /// True if objects of the type can be read from a body of the media type (null means any).
      /// </summary>
      bool CanRead(Type type, MediaType mediaType);

      /// <summary>
      /// True if objects of the type can be written as a body of the media type (null means any).
      /// </summary>
      bool CanWrite(Type type, MediaType mediaType);

      IList<MediaType> SupportedMediaTypes { get; }

      T Read<T>(IHttpInputMessage message) where T : class;

      void Write(object content, MediaType contentType, IHttpOutputMessage message);
   }
}
