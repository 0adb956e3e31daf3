// Replacement of the Spring.NET REST client written for this project: the before-execution interceptor.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// Called before a request is sent, for example to change its headers.
   /// </summary>
   public interface IClientHttpRequestBeforeInterceptor : IClientHttpRequestInterceptor
   {
      void BeforeExecute(IClientHttpRequestContext request);
   }
}
