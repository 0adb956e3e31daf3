using System.Collections.Generic;
using System.Net.Security;
using System.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;

namespace EvteTo.VimAutomation.vROps.Interop.V1
{
   /// <summary>
   /// The services of one connection to an OM server.
   /// </summary>
   public interface OMClient
   {
      OMConnectionService ConnectionService { get; }

      OMAlertService OmAlertService { get; }

      OMUserService OmUserService { get; }

      OMResourceService OmResourceService { get; }

      OMStatService OmStatService { get; }

      OMErrorService OmErrorService { get; }

      /// <summary>
      /// The connection id.
      /// </summary>
      string Uid { get; }

      /// <summary>
      /// How many connects share this client.
      /// </summary>
      int RefCount { get; set; }
   }

   /// <summary>
   /// Keeps the clients of all open connections, by connection id.
   /// </summary>
   public interface OMClientManager
   {
      List<OMClient> ClientList { get; }

      /// <summary>
      /// Null when no client has the id.
      /// </summary>
      OMClient GetClientByConnectionId(string connectionId);

      OMServerInterop ConnectOMServer(string server, int port, string username, SecureString password,
         string authSource, RemoteCertificateValidationCallback certificateValidationCallback);

      /// <summary>
      /// Connects with the secret of an existing session instead of credentials.
      /// </summary>
      OMServerInterop ConnectOMServer(string server, int port, string sessionId,
         RemoteCertificateValidationCallback certificateValidationCallback);

      void DisconnectOMServer(OMServerInterop server, bool force);

      OMClient GetClientBySessionSecret(string server, string sessionSecret);
   }

   public interface OMCoreComponentServiceInterop : ComponentServiceInterop
   {
      OMClientManager ClientManager { get; }
   }
}
