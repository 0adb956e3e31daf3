// Replacement of the Spring.NET REST client written for this project: the request creation interceptor.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// Intercepts the creation of a request; Create must call creation.Create() to get the request.
   /// </summary>
   public interface IClientHttpRequestFactoryInterceptor : IClientHttpRequestInterceptor
   {
      IClientHttpRequest Create(IClientHttpRequestFactoryCreation creation);
   }
}
