// Replacement of the Spring.NET REST client written for this project: a request execution in progress.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// The sending of a request: Execute calls the next execution interceptor, or sends the request
   /// after the last one.
   /// </summary>
   public interface IClientHttpRequestSyncExecution : IClientHttpRequestContext
   {
      IClientHttpResponse Execute();
   }
}
