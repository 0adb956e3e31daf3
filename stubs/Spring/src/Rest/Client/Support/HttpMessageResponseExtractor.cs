// Replacement of the Spring.NET REST client written for this project: reads a whole response message.
using System;
using System.Collections.Generic;

using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Converters;

namespace Spring.Rest.Client.Support
{
   /// <summary>
   /// Gives the status and headers of the response, without its body.
   /// </summary>
   internal class HttpMessageResponseExtractor : IResponseExtractor<HttpResponseMessage>
   {
      public HttpResponseMessage ExtractData(IClientHttpResponse response)
      {
         return new HttpResponseMessage(response.Headers, response.StatusCode, response.StatusDescription);
      }
   }

   /// <summary>
   /// Gives the status, headers and converted body of the response. When T is itself a response
   /// message type the caller wants no body, and the body is not read.
   /// </summary>
   internal class HttpMessageResponseExtractor<T> : IResponseExtractor<HttpResponseMessage<T>> where T : class
   {
      private readonly MessageConverterResponseExtractor<T> _bodyExtractor;

      public HttpMessageResponseExtractor(IList<IHttpMessageConverter> messageConverters)
      {
         _bodyExtractor = new MessageConverterResponseExtractor<T>(messageConverters);
      }

      public HttpResponseMessage<T> ExtractData(IClientHttpResponse response)
      {
         T body = typeof(HttpResponseMessage).IsAssignableFrom(typeof(T)) ? null : _bodyExtractor.ExtractData(response);
         return new HttpResponseMessage<T>(body, response.Headers, response.StatusCode, response.StatusDescription);
      }
   }
}
