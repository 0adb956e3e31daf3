/*
 * Tracks connections to OM servers by keeping a map from connection id to client and keeping it in
 * step with the core connection registry. The two connect methods build or reuse a client, set its
 * RefCount, and pass it to RegisterClientServer, which wraps it in an OMServerImpl and registers
 * that object. DisconnectOMServer lowers the count, or sets it to zero when forced, and only at
 * zero removes the server from the registry and disconnects the client. Every public member locks
 * _syncRoot, and nested calls take it again on the same thread, which C# locks allow.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;

#endregion



namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   internal class OMClientManagerImpl : OMClientManager
   {
      #region Data

      /// <summary>
      /// <para type="description">Map connection id to OMClient</para>
      /// </summary>
      private readonly Dictionary<string, OMClient> _connectionIdClientMap = new Dictionary<string, OMClient>();


      /// <summary>
      /// Guards _connectionIdClientMap; because C# locks are reentrant, the connect methods can
      /// call GetClientByConnectionId and GetClientBySessionSecret while they already hold it.
      /// </summary>
      private readonly object _syncRoot = new object();

      #endregion

      #region Properties

      public List<OMClient> ClientList
      {
         get
         {
            lock (_syncRoot)
            {
               // Returns a copy made under the lock, so callers can enumerate it while other
               // threads connect or disconnect.
               return new List<OMClient>(_connectionIdClientMap.Values);
            }
         }
      }

      #endregion

      #region Methods

      #region OMClientManagerInterop Members

      #region OMClientManager Members

      #region Properties

      #endregion

      #region Methods

      public OMClient GetClientByConnectionId(string connectionId)
      {
          lock (_syncRoot)
         {
            OMClient client;
            // An unknown id leaves client null, so the method returns null; a null connectionId
            // throws from the dictionary.
            _connectionIdClientMap.TryGetValue(connectionId, out client);
            return client;
         }
      }

      public OMServerInterop ConnectOMServer(string server, int port, string username, SecureString password,
         string authSource, RemoteCertificateValidationCallback certificateValidationCallback)
      {
          lock (_syncRoot)
          {
              var client = new OMClientImpl();
              // The new client logs in before the lookup; the lookup id is built from the same
              // server, user, auth source and port, lower-cased, so a repeat login with equal
              // values finds the earlier client.
              client.ConnectionService.Connect(server, port, username, password, authSource, certificateValidationCallback);
              var existingClient = GetClientByConnectionId(GetClientConnectionId(server, username, authSource, port));
              // For example, an existing connected client with RefCount 2 gives the new client 3;
              // with no connected match, the new client's own count goes up by one.
              if (existingClient != null && existingClient.ConnectionService.IsConnected)
            {
               // Inherit the reference count from the existing client, as this is a reconnect.
               client.RefCount = existingClient.RefCount + 1;
            }
              else
            {
               client.RefCount += 1;
            }

              // Stores the new client under its Uid, which replaces any entry with the same key.
              return RegisterClientServer(client, server);
          }
      }

      public OMServerInterop ConnectOMServer(string server, int port, string sessionId,
         RemoteCertificateValidationCallback certificateValidationCallback)
      {
          lock (_syncRoot)
          {
              // Reuses a connected client found through a core connection whose name and session
              // secret match; if none is found, or it is disconnected, a new client logs in with
              // the session id.
              var client = GetClientBySessionSecret(server, sessionId);
              if (client == null || !client.ConnectionService.IsConnected)
            {
               client = new OMClientImpl();
               client.ConnectionService.Connect(server, port, sessionId, certificateValidationCallback);
            }

               // Counted in both branches, so each session connect needs its own disconnect before
               // the client is released.
               client.RefCount += 1;
              return RegisterClientServer(client, server);
          }
      }

      public void DisconnectOMServer(OMServerInterop server, bool force)
      {
         lock (_syncRoot)
         {
             // A null or already disconnected server is ignored.
             if (server != null && server.IsConnected)
            {
               var port = server.Port.Value;
               var client = GetClientByConnectionId(server.Uid);
               // An unknown id or a count already at zero leaves everything as it is.
               if (client != null && client.RefCount > 0)
               {

                  // force releases every holder at once; otherwise, for example, a count of 3
                  // becomes 2 and the connection stays open.
                  int newRefCount = force ? 0 : client.RefCount - 1;
                  client.RefCount = newRefCount;

                  if (client.RefCount == 0)
                  {
                     // The server leaves the core list before the client disconnects.
                     UnregisterClientServer(client, server);
                     client.ConnectionService.Disconnect();
                  }
               }
            }
         }
      }

      public OMClient GetClientBySessionSecret(string server, string sessionSecret)
      {
         lock (_syncRoot)
         {
             OMClient client = null;
             // Takes the first core connection whose Name equals server and whose SessionSecret
             // matches, then finds the client whose ConnectionId equals that connection's Id; the
             // result is null if either step finds nothing.
             var vcList = new List<VIConnection>(CoreServiceFactory.CoreService.ConnectionService.ConnectionList);
            if (vcList.Any())
            {
               VIConnection connection = vcList.FirstOrDefault(cn => cn.Name == server && cn.SessionSecret == sessionSecret);

               if (connection != null)
               {
                  client = _connectionIdClientMap.Values.FirstOrDefault(omClient => omClient.ConnectionService.ConnectionId == connection.Id);
               }
            }
            return client;
         }
      }

      #endregion

      #endregion

      #endregion

      #region Nested Types

      #region OMClientManager Members

      #region Methods

      /// <summary>
      /// Builds a distinguished name under the root with RDN type OMServer and value user@host:port
      /// or user|authSource@host:port, all lower-cased; for example user Admin, source Local, host
      /// VR1 and port 443 give admin|local@vr1:443. An empty host or username throws
      /// ArgumentNullException.
      /// </summary>
      public static string GetClientConnectionId(string host, string username, string authSource, int port)
      {
         if (string.IsNullOrEmpty(host))
         {
            throw new ArgumentNullException("host");
         }
         if (string.IsNullOrEmpty(username))
         {
            throw new ArgumentNullException("username");
         }
         string user;
         if (string.IsNullOrEmpty(authSource))
         {
            user = string.Format("{0}@{1}:{2}", username.ToLower(), host.ToLower(), port);
         }
         else
         {
            user = string.Format("{0}|{1}@{2}:{3}", username.ToLower(), authSource.ToLower(), host.ToLower(), port);
         }

         return DistinguishedName.AppendRdn(DistinguishedName.RootDn, "OMServer", user);
      }

      /// <summary>
      /// Same form, with the Guid in place of the user name and no lower-casing; an empty host or
      /// Guid.Empty throws ArgumentNullException.
      /// </summary>
      public static string GenerateClientGuidConnectionId(string host, Guid guid, int port)
      {
         if (string.IsNullOrEmpty(host))
         {
            throw new ArgumentNullException("host");
         }
         if (guid == Guid.Empty)
         {
            throw new ArgumentNullException("guid");
         }
         string user = string.Format("{0}@{1}:{2}", guid, host, port);
         return DistinguishedName.AppendRdn(DistinguishedName.RootDn, "OMServer", user);
      }

      #endregion

      #endregion

      #endregion

      private OMServerInterop RegisterClientServer(OMClient client, string server)
      {
          OMServerInterop omServer = null;

          // If the registry already holds a connection with the client's Uid, it is unregistered
          // by the client's ConnectionId before the new OMServerImpl for this client is
          // registered.
          var vcList = new List<VIConnection>(CoreServiceFactory.CoreService.ConnectionService.ConnectionList);
          bool exist = vcList.Exists(connection => connection.Id == client.Uid);
          if (exist)
          {
          CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(client.ConnectionService.ConnectionId);
          }

          // create OMServerImpl object
          omServer = new OMServerImpl(server, client);

          // Update client connection id map.
          _connectionIdClientMap[client.Uid] = client;

          // Register server connection.
          CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(omServer);

          return omServer;
      }

      /// <summary>
      /// Called under the lock from DisconnectOMServer. Only the core connection list changes here,
      /// and only if it still holds an entry with the server's Id.
      /// </summary>
      private void UnregisterClientServer(OMClient client, OMServerInterop server)
      {
         
          var vcList = new List<VIConnection>(CoreServiceFactory.CoreService.ConnectionService.ConnectionList);
          if (vcList.Exists(connection => connection.Id == server.Id))
          {
              CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(server.Id);
          }
      }

      #endregion
   }
}
