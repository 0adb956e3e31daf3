// Replacement of the Spring.NET REST client written for this project: the interceptor marker.
using System;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// Marks a request interceptor. An interceptor implements one or more of
   /// IClientHttpRequestFactoryInterceptor, IClientHttpRequestBeforeInterceptor and
   /// IClientHttpRequestSyncInterceptor.
   /// </summary>
   public interface IClientHttpRequestInterceptor
   {
   }
}
