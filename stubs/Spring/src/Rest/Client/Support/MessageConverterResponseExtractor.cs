// Replacement of the Spring.NET REST client written for this project: reads a response body.
using System;
using System.Collections.Generic;
using System.Net;

using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Converters;

namespace Spring.Rest.Client.Support
{
   /// <summary>
   /// Reads the response body as a T with the first converter that can read T from the response's
   /// Content-Type (application/octet-stream when none is given). A response without a body
   /// (204, 304 or Content-Length 0) gives null.
   /// </summary>
   public class MessageConverterResponseExtractor<T> : IResponseExtractor<T> where T : class
   {
      private readonly IList<IHttpMessageConverter> _messageConverters;

      public MessageConverterResponseExtractor(IList<IHttpMessageConverter> messageConverters)
      {
         _messageConverters = messageConverters;
      }

      public virtual T ExtractData(IClientHttpResponse response)
      {
         if (!HasMessageBody(response))
         {
            return null;
         }
         MediaType contentType = response.Headers.ContentType ?? MediaType.APPLICATION_OCTET_STREAM;
         foreach (IHttpMessageConverter messageConverter in _messageConverters)
         {
            if (messageConverter.CanRead(typeof(T), contentType))
            {
               return messageConverter.Read<T>(response);
            }
         }
         throw new RestClientException(String.Format(
            "Could not extract response: no suitable HttpMessageConverter found for response type [{0}] and content type [{1}]",
            typeof(T).FullName, contentType));
      }

      protected virtual bool HasMessageBody(IClientHttpResponse response)
      {
         if (response.StatusCode == HttpStatusCode.NoContent || response.StatusCode == HttpStatusCode.NotModified)
         {
            return false;
         }
         return response.Headers.ContentLength != 0;
      }
   }
}
