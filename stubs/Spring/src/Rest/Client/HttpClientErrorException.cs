// Replacement of the Spring.NET REST client written for this project: a 4xx status from the server.
using System;

using Spring.Http;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Thrown when the server answers with a 4xx status.
   /// </summary>
   public class HttpClientErrorException : HttpResponseException
   {
      public HttpClientErrorException(Uri requestUri, HttpMethod requestMethod, HttpResponseMessage<byte[]> response)
         : base(requestUri, requestMethod, response)
      {
      }
   }
}
