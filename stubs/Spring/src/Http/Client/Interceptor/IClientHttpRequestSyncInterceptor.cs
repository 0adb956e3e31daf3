// Replacement of the Spring.NET REST client written for this project: the execution interceptor.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// Wraps the sending of a request; Execute must call execution.Execute() to send it.
   /// </summary>
   public interface IClientHttpRequestSyncInterceptor : IClientHttpRequestInterceptor
   {
      IClientHttpResponse Execute(IClientHttpRequestSyncExecution execution);
   }
}
