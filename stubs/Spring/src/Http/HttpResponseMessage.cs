// Replacement of the Spring.NET REST client written for this project: a received HTTP response.
using System;
using System.Net;

namespace Spring.Http
{
   /// <summary>
   /// Status and headers of a received HTTP response.
   /// </summary>
   public class HttpResponseMessage
   {
      private readonly HttpHeaders _headers;
      private readonly HttpStatusCode _statusCode;
      private readonly string _statusDescription;

      public HttpResponseMessage(HttpHeaders headers, HttpStatusCode statusCode, string statusDescription)
      {
         _headers = headers ?? new HttpHeaders();
         _statusCode = statusCode;
         _statusDescription = statusDescription;
      }

      public HttpHeaders Headers
      {
         get { return _headers; }
      }

      public HttpStatusCode StatusCode
      {
         get { return _statusCode; }
      }

      public string StatusDescription
      {
         get { return _statusDescription; }
      }
   }

   /// <summary>
   /// Status, headers and the converted body of a received HTTP response.
   /// </summary>
   public class HttpResponseMessage<T> : HttpResponseMessage where T : class
   {
      private readonly T _body;

      public HttpResponseMessage(T body, HttpHeaders headers, HttpStatusCode statusCode, string statusDescription)
         : base(headers, statusCode, statusDescription)
      {
         _body = body;
      }

      public T Body
      {
         get { return _body; }
      }
   }
}
