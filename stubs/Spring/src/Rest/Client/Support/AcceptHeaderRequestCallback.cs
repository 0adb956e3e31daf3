// Replacement of the Spring.NET REST client written for this project: sets the Accept header.
using System;
using System.Collections.Generic;

using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Converters;

namespace Spring.Rest.Client.Support
{
   /// <summary>
   /// Sets the Accept header to the media types of every converter that can read the response type.
   /// With no response type, or no such converter, the header is left alone.
   /// </summary>
   public class AcceptHeaderRequestCallback : IRequestCallback
   {
      private readonly Type _responseType;
      private readonly IList<IHttpMessageConverter> _messageConverters;

      public AcceptHeaderRequestCallback(Type responseType, IList<IHttpMessageConverter> messageConverters)
      {
         _responseType = responseType;
         _messageConverters = messageConverters;
      }

      public virtual void DoWithRequest(IClientHttpRequest request)
      {
         if (_responseType == null)
         {
            return;
         }
         List<MediaType> acceptableMediaTypes = new List<MediaType>();
         foreach (IHttpMessageConverter messageConverter in _messageConverters)
         {
            if (messageConverter.CanRead(_responseType, null))
            {
               foreach (MediaType supportedMediaType in messageConverter.SupportedMediaTypes)
               {
                  if (!acceptableMediaTypes.Contains(supportedMediaType))
                  {
                     acceptableMediaTypes.Add(supportedMediaType);
                  }
               }
            }
         }
         if (acceptableMediaTypes.Count > 0)
         {
            request.Headers.Accept = acceptableMediaTypes.ToArray();
         }
      }
   }
}
