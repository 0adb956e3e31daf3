using System;
using System.Net;
using System.Net.Security;
using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Client.Interceptor;
using Spring.Http.Converters.Xml;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   /// <summary>
   /// The REST client of one connection: XML bodies both ways, the certificate callback of the
   /// connect on every request, and, once a session token is set, the header
   /// "Authorization: OpsToken &lt;token&gt;" on every request.
   /// </summary>
   internal class ViewClient
   {
      internal const string AuthorizationHeader = "Authorization";
      internal const string TokenScheme = "OpsToken";

      private readonly RestTemplate _restTemplate;

      public ViewClient(Uri serviceUri, RemoteCertificateValidationCallback certificateValidationCallback)
      {
         _restTemplate = new RestTemplate(serviceUri);
         _restTemplate.RequestFactory = new CertificateValidationRequestFactory(certificateValidationCallback);
         _restTemplate.MessageConverters.Add(new XmlSerializableHttpMessageConverter());
         _restTemplate.RequestInterceptors.Add(new TokenRequestInterceptor(this));
         ServerApi = new ServerApi(_restTemplate);
      }

      /// <summary>
      /// The calls of the server, all made with this client.
      /// </summary>
      public ServerApi ServerApi { get; private set; }

      /// <summary>
      /// The session token sent with every request; null sends none.
      /// </summary>
      public string Token { get; set; }

      private class CertificateValidationRequestFactory : WebClientHttpRequestFactory
      {
         private readonly RemoteCertificateValidationCallback _certificateValidationCallback;

         public CertificateValidationRequestFactory(RemoteCertificateValidationCallback certificateValidationCallback)
         {
            _certificateValidationCallback = certificateValidationCallback;
         }

         /// <summary>
         /// Without a callback the framework's own validation applies.
         /// </summary>
         public override IClientHttpRequest CreateRequest(Uri uri, HttpMethod method)
         {
            var request = base.CreateRequest(uri, method);
            var webRequest = request as WebClientHttpRequest;
            if (webRequest != null && _certificateValidationCallback != null)
            {
               webRequest.HttpWebRequest.ServerCertificateValidationCallback = _certificateValidationCallback;
            }

            return request;
         }
      }

      private class TokenRequestInterceptor : IClientHttpRequestBeforeInterceptor
      {
         private readonly ViewClient _viewClient;

         public TokenRequestInterceptor(ViewClient viewClient)
         {
            _viewClient = viewClient;
         }

         public void BeforeExecute(IClientHttpRequestContext request)
         {
            request.Headers.Remove(AuthorizationHeader);
            if (!string.IsNullOrEmpty(_viewClient.Token))
            {
               request.Headers.Add(AuthorizationHeader, string.Format("{0} {1}", TokenScheme, _viewClient.Token));
            }
         }
      }
   }
}
