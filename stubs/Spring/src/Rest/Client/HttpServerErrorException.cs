// Replacement of the Spring.NET REST client written for this project: a 5xx status from the server.
using System;

using Spring.Http;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Thrown when the server answers with a 5xx status.
   /// </summary>
   public class HttpServerErrorException : HttpResponseException
   {
      public HttpServerErrorException(Uri requestUri, HttpMethod requestMethod, HttpResponseMessage<byte[]> response)
         : base(requestUri, requestMethod, response)
      {
      }
   }
}
