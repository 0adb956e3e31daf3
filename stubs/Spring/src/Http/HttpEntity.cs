// Replacement of the Spring.NET REST client written for this project: a request body with its headers.
using System;

namespace Spring.Http
{
   /// <summary>
   /// A request or response entity: headers and an optional body.
   /// </summary>
   public class HttpEntity
   {
      private readonly HttpHeaders _headers;
      private readonly object _body;

      public HttpEntity()
         : this(null)
      {
      }

      public HttpEntity(object body)
      {
         _body = body;
         _headers = new HttpHeaders();
      }

      public HttpHeaders Headers
      {
         get { return _headers; }
      }

      public object Body
      {
         get { return _body; }
      }

      public bool HasBody
      {
         get { return _body != null; }
      }
   }
}
