// Replacement of the Spring.NET REST client written for this project: prepares a request.
using System;

using Spring.Http.Client;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Prepares a created request (headers, body) before it is sent.
   /// </summary>
   public interface IRequestCallback
   {
      void DoWithRequest(IClientHttpRequest request);
   }
}
