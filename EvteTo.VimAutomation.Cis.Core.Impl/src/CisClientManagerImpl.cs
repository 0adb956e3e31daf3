using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security;
using EvteTo.VimAutomation.Cis.Core.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1
{
   /// <summary>
   /// Keeps one client per connection id and counts how many connect calls share it; a client is
   /// logged out only when its count falls to zero.
   /// </summary>
   internal class CisClientManagerImpl : CisClientManager
   {
      #region Data
      /// <summary>
      /// Map connection id to CisClient
      /// </summary>
      private readonly Dictionary<string, CisClient> _connectionIdClientMap = new Dictionary<string, CisClient>();

      private readonly object _syncRoot = new object();
      #endregion

      #region CisClientManager Members
      public List<CisClient> ClientList
      {
         get
         {
            lock (_syncRoot)
            {
               // A copy, so callers can enumerate it while others connect or disconnect.
               return new List<CisClient>(_connectionIdClientMap.Values);
            }
         }
      }

      public CisClient GetClientByConnectionId(string connectionId)
      {
         lock (_syncRoot)
         {
            CisClient client;
            _connectionIdClientMap.TryGetValue(connectionId, out client);
            return client;
         }
      }

      public CisServerInterop ConnectCisServer(string server, int port, string username, SecureString password,
                                               RemoteCertificateValidationCallback certificateValidationCallback)
      {
         lock (_syncRoot)
         {
            var client = new CisClientImpl();
            // The session is opened first, so a failed login leaves the map and the existing
            // count unchanged.
            client.ConnectionService.Login(server, port, username, password, certificateValidationCallback);
            return RegisterClientServer(client, server);
         }
      }

      public CisServerInterop ConnectCisServer(string server, int port, string sessionId,
                                               RemoteCertificateValidationCallback certificateValidationCallback)
      {
         lock (_syncRoot)
         {
            var client = new CisClientImpl();
            client.ConnectionService.Login(server, port, sessionId, certificateValidationCallback);
            return RegisterClientServer(client, server);
         }
      }

      /// <summary>
      /// Counts one reference off the client of the server; with force the count drops to zero.
      /// At zero the connection is unregistered and the session logged out. A null or closed
      /// server is ignored.
      /// </summary>
      public void DisconnectCisServer(CisServerInterop server, bool force)
      {
         lock (_syncRoot)
         {
            if (server == null || !server.IsConnected)
            {
               return;
            }
            CisClient client = GetClientByConnectionId(server.Uid);
            if (client == null || client.RefCount <= 0)
            {
               return;
            }
            client.RefCount = force ? 0 : client.RefCount - 1;
            if (client.RefCount == 0)
            {
               _connectionIdClientMap.Remove(server.Uid);
               CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(server.Uid);
               client.ConnectionService.Logout();
            }
         }
      }
      #endregion

      /// <summary>
      /// A live client of the same connection id is a reconnect: with the same session it is
      /// reused, else the new client takes over its count and replaces it in the map. Either gains
      /// one reference, and the server replaces the one registered earlier under its id.
      /// </summary>
      private CisServerInterop RegisterClientServer(CisClientImpl client, string server)
      {
         CisClient existingClient = GetClientByConnectionId(client.Uid);
         if (existingClient != null && existingClient.ConnectionService.IsConnected)
         {
            if (existingClient.ConnectionService.SessionId.SequenceEqual(client.ConnectionService.SessionId))
            {
               client = (CisClientImpl)existingClient;
            }
            client.RefCount = existingClient.RefCount + 1;
         }
         else
         {
            client.RefCount = 1;
         }
         _connectionIdClientMap[client.Uid] = client;
         var cisServer = new CisServerImpl(server, client);
         CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(cisServer);
         return cisServer;
      }
   }
}
