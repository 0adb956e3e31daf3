// Replacement of the Spring.NET REST client written for this project: a client-side HTTP response.
using System;
using System.Net;

namespace Spring.Http.Client
{
   /// <summary>
   /// A client-side HTTP response; disposing it releases the connection.
   /// </summary>
   public interface IClientHttpResponse : IHttpInputMessage, IDisposable
   {
      HttpStatusCode StatusCode { get; }

      string StatusDescription { get; }
   }
}
