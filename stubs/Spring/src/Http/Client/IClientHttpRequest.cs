// Replacement of the Spring.NET REST client written for this project: a client-side HTTP request.
using System;

namespace Spring.Http.Client
{
   /// <summary>
   /// A client-side HTTP request made by an IClientHttpRequestFactory and sent by Execute.
   /// </summary>
   public interface IClientHttpRequest : IHttpOutputMessage
   {
      Uri Uri { get; }

      HttpMethod Method { get; }

      IClientHttpResponse Execute();
   }
}
