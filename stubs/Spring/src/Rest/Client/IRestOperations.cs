// Replacement of the Spring.NET REST client written for this project: the REST operations that callers use through an interface.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Spring.Http;

namespace Spring.Rest.Client
{
   /// <summary>
   /// REST operations implemented by RestTemplate.
   /// </summary>
   public interface IRestOperations
   {
      /// <summary>
      /// Sends the request entity (which may be null) with the method to the URI template expanded
      /// with the named variables, and returns the response with its body read as a T.
      /// </summary>
      HttpResponseMessage<T> Exchange<T>(string url, HttpMethod method, HttpEntity requestEntity, IDictionary<string, object> uriVariables) where T : class;

      /// <summary>
      /// Exchange on a worker thread; a cancelled token stops it before the request is sent.
      /// </summary>
      Task<HttpResponseMessage<T>> ExchangeAsync<T>(string url, HttpMethod method, HttpEntity requestEntity, CancellationToken cancellationToken, IDictionary<string, object> uriVariables) where T : class;
   }
}
