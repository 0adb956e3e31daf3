using System.Net;
using System.Security;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// A web client for the file transfers of the servers, authenticated by credentials or by the
   /// session cookie of an existing connection.
   /// </summary>
   public class WebClientEx : WebClient
   {
      public static WebClientEx CreateClientWithCredentialAuth(string username, SecureString password)
      {
         return new WebClientEx { Credentials = new NetworkCredential(username, password) };
      }

      public static WebClientEx CreateClientWithSessionReuse(string sessionCookie)
      {
         var client = new WebClientEx();
         client.Headers.Add(HttpRequestHeader.Cookie, sessionCookie);
         return client;
      }
   }
}
