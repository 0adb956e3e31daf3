/*
 * Adds one authentication header to each HTTP request a Spring.NET request factory creates: Create
 * lets the wrapped factory build the request, then adds the header name and session value given to
 * the constructor. The same session key goes out on every request until a new interceptor is
 * built.
 */
using Spring.Http.Client;
using Spring.Http.Client.Interceptor;

namespace EvteTo.VimAutomation.Cloud.Shared
{
   using NameValueCollection = System.Collections.Specialized.NameValueCollection;

   public class AuthenticationRequestFactoryInterceptor : IClientHttpRequestFactoryInterceptor
   {
      private readonly string _authenticationHeader;
      private readonly string _sessionKey;

      public AuthenticationRequestFactoryInterceptor(string authenticationHeader, string sessionKey)
      {
         this._authenticationHeader = authenticationHeader;
         this._sessionKey = sessionKey;
      }

      public IClientHttpRequest Create(IClientHttpRequestFactoryCreation creation)
      {
         var httpRequest = creation.Create();
         httpRequest.Headers.Add(_authenticationHeader, _sessionKey);
         return httpRequest;
      }
   }
}
