using System.Net.Security;

namespace EvteTo.VimAutomation.PCloud.Interop.V1
{
   /// <summary>
   /// Opens PI sessions and keeps one client per connection id.
   /// </summary>
   public interface PIClientManager
   {
      /// <summary>
      /// Returns the client of the connection, or null when none is registered under that id.
      /// </summary>
      PIClient GetClientByConnectionId(string connectionId);

      /// <summary>
      /// Logs in to the server (a host name) and registers the new connection. vca selects an
      /// on-demand login instead of a subscription one; the callback decides on the server
      /// certificate.
      /// </summary>
      PIServerInterop ConnectPIServer(string server, string user, string password, bool vca,
                                      RemoteCertificateValidationCallback certificateValidationCallback);
   }
}
