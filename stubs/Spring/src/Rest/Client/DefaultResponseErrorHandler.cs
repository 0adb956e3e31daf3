// Replacement of the Spring.NET REST client written for this project: the default error handler.
using System;
using System.IO;
using System.Net;

using Spring.Http;
using Spring.Http.Client;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Treats 4xx and 5xx statuses as errors and throws HttpClientErrorException or
   /// HttpServerErrorException with the whole response body read into the exception.
   /// </summary>
   public class DefaultResponseErrorHandler : IResponseErrorHandler
   {
      public virtual bool HasError(Uri requestUri, HttpMethod requestMethod, IClientHttpResponse response)
      {
         int status = (int)response.StatusCode;
         return status >= 400 && status < 600;
      }

      public virtual void HandleError(Uri requestUri, HttpMethod requestMethod, IClientHttpResponse response)
      {
         HttpResponseMessage<byte[]> message = new HttpResponseMessage<byte[]>(
            ReadBody(response), response.Headers, response.StatusCode, response.StatusDescription);
         int status = (int)response.StatusCode;
         if (status >= 400 && status < 500)
         {
            throw new HttpClientErrorException(requestUri, requestMethod, message);
         }
         if (status >= 500 && status < 600)
         {
            throw new HttpServerErrorException(requestUri, requestMethod, message);
         }
         throw new HttpResponseException(requestUri, requestMethod, message);
      }

      private static byte[] ReadBody(IClientHttpResponse response)
      {
         Stream body = response.Body;
         if (body == null)
         {
            return null;
         }
         using (MemoryStream buffer = new MemoryStream())
         {
            body.CopyTo(buffer);
            return buffer.ToArray();
         }
      }
   }
}
