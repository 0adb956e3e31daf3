// Replacement of the Spring.NET REST client written for this project: decides which responses are errors.
using System;

using Spring.Http;
using Spring.Http.Client;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Decides whether a response is an error and, if so, throws for it.
   /// </summary>
   public interface IResponseErrorHandler
   {
      bool HasError(Uri requestUri, HttpMethod requestMethod, IClientHttpResponse response);

      void HandleError(Uri requestUri, HttpMethod requestMethod, IClientHttpResponse response);
   }
}
