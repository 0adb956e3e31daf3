// Replacement of the Spring.NET REST client written for this project: a request about to be sent.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// The request an interceptor sees: its URI, method and headers.
   /// </summary>
   public interface IClientHttpRequestContext
   {
      Uri Uri { get; }

      HttpMethod Method { get; }

      HttpHeaders Headers { get; }
   }
}
