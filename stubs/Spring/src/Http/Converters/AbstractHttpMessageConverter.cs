// Replacement of the Spring.NET REST client written for this project: the base of the message converters.
using System;
using System.Collections.Generic;

namespace Spring.Http.Converters
{
   /// <summary>
   /// Base of the message converters: matches media types against SupportedMediaTypes and sets the
   /// Content-Type (the default one for the type unless a concrete one is asked for) and, when
   /// known, the Content-Length of what it writes.
   /// </summary>
   public abstract class AbstractHttpMessageConverter : IHttpMessageConverter
   {
      private IList<MediaType> _supportedMediaTypes;

      protected AbstractHttpMessageConverter()
      {
         _supportedMediaTypes = new List<MediaType>();
      }

      protected AbstractHttpMessageConverter(params MediaType[] supportedMediaTypes)
      {
         _supportedMediaTypes = new List<MediaType>(supportedMediaTypes);
      }

      public IList<MediaType> SupportedMediaTypes
      {
         get { return _supportedMediaTypes; }
         set { _supportedMediaTypes = value ?? new List<MediaType>(); }
      }

      public virtual bool CanRead(Type type, MediaType mediaType)
      {
         return Supports(type) && CanRead(mediaType);
      }

      public virtual bool CanWrite(Type type, MediaType mediaType)
      {
         return Supports(type) && CanWrite(mediaType);
      }

      public virtual T Read<T>(IHttpInputMessage message) where T : class
      {
         return ReadInternal<T>(message);
      }

      public virtual void Write(object content, MediaType contentType, IHttpOutputMessage message)
      {
         HttpHeaders headers = message.Headers;
         if (headers.ContentType == null)
         {
            MediaType contentTypeToUse = contentType;
            if (contentType == null || contentType.IsWildcardType || contentType.IsWildcardSubtype)
            {
               contentTypeToUse = GetDefaultContentType(content.GetType());
            }
            if (contentTypeToUse != null)
            {
               headers.ContentType = contentTypeToUse;
            }
         }
         if (headers.ContentLength == -1)
         {
            long? contentLength = GetContentLength(content, headers.ContentType);
            if (contentLength.HasValue)
            {
               headers.ContentLength = contentLength.Value;
            }
         }
         WriteInternal(content, message);
      }

      /// <summary>
      /// True if the converter reads and writes objects of the type.
      /// </summary>
      protected abstract bool Supports(Type type);

      /// <summary>
      /// Reads the body of the message as a T.
      /// </summary>
      protected abstract T ReadInternal<T>(IHttpInputMessage message) where T : class;

      /// <summary>
      /// Sets the Body delegate of the message so that it writes the content.
      /// </summary>
      protected abstract void WriteInternal(object content, IHttpOutputMessage message);

      /// <summary>
      /// The Content-Type written for the type when none is asked for: the first supported media
      /// type.
      /// </summary>
      protected virtual MediaType GetDefaultContentType(Type type)
      {
         return _supportedMediaTypes.Count > 0 ? _supportedMediaTypes[0] : null;
      }

      /// <summary>
      /// The length of the written content, or null when it is not known in advance.
      /// </summary>
      protected virtual long? GetContentLength(object content, MediaType contentType)
      {
         return null;
      }

      protected virtual bool CanRead(MediaType mediaType)
      {
         if (mediaType == null)
         {
            return true;
         }
         foreach (MediaType supportedMediaType in _supportedMediaTypes)
         {
            if (supportedMediaType.Includes(mediaType))
            {
               return true;
            }
         }
         return false;
      }

      protected virtual bool CanWrite(MediaType mediaType)
      {
         if (mediaType == null || MediaType.ALL.Equals(mediaType))
         {
            return true;
         }
         foreach (MediaType supportedMediaType in _supportedMediaTypes)
         {
            if (supportedMediaType.IsCompatibleWith(mediaType))
            {
               return true;
            }
         }
         return false;
      }
   }
}
