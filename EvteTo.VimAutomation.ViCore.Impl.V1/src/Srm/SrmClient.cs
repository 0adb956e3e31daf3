using System;
using System.Net;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
   /// <summary>
   /// The client of the public SOAP API of an SRM server: where the API is (host, port, protocol
   /// and path), the session cookies and the API version the server reports.
   /// </summary>
   public class SrmClient
   {
      private const string SessionCookieName = "evteto_soap_session";

      private readonly int _timeout;

      public SrmClient(string hostName, int port, string protocol, CookieContainer cookieContainer, string apiPath, int timeout)
      {
         ServiceUri = new UriBuilder(protocol, hostName, port, apiPath).Uri;
         CookieContainer = cookieContainer ?? new CookieContainer();
         _timeout = timeout;
      }

      public Uri ServiceUri { get; set; }

      public CookieContainer CookieContainer { get; set; }

      public int Port
      {
         get { return ServiceUri.Port; }
      }

      /// <summary>
      /// The API version of the server, known after InitializeApiVersionForServerCalls.
      /// </summary>
      public Version ApiVersion { get; private set; }

      /// <summary>
      /// The connection id of the SRM server: the distinguished name "SrmServer=host:port".
      /// </summary>
      public string ConnectionId
      {
         get
         {
            return EvteTo.VimAutomation.Sdk.Types.V1.DistinguishedName.AppendRdn(
               EvteTo.VimAutomation.Sdk.Types.V1.DistinguishedName.RootDn, "SrmServer", ServiceUri.Host + ":" + ServiceUri.Port);
         }
      }

      /// <summary>
      /// The session cookie of the server, null before login.
      /// </summary>
      public string SessionSecret
      {
         get
         {
            Cookie cookie = CookieContainer.GetCookies(ServiceUri)[SessionCookieName];
            return cookie != null ? cookie.Value : null;
         }
      }

      /// <summary>
      /// Asks the server its API version; fails when no SRM API answers at the service URI.
      /// </summary>
      public void InitializeApiVersionForServerCalls()
      {
         SrmServiceInstanceContent content = GetSrmServiceInstance().RetrieveContent();
         Version version;
         ApiVersion = content != null && content.About != null && Version.TryParse(content.About.ApiVersion ?? content.About.Version, out version)
            ? version
            : new Version(0, 0);
      }

      public SrmServiceInstance GetSrmServiceInstance()
      {
         return new SrmServiceInstance
         {
            Url = ServiceUri.ToString(),
            CookieContainer = CookieContainer,
            Timeout = _timeout
         };
      }
   }
}
