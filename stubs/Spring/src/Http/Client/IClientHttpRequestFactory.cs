// Replacement of the Spring.NET REST client written for this project: the request factory contract.
using System;

namespace Spring.Http.Client
{
   /// <summary>
   /// Creates client-side HTTP requests.
   /// </summary>
   public interface IClientHttpRequestFactory
   {
      IClientHttpRequest CreateRequest(Uri uri, HttpMethod method);
   }
}
