using System;
using System.Collections.Generic;
using System.Net.Security;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// Keeps one client per connection id; a new connect with the same user and server replaces
   /// the client and counts one more reference on it.
   /// </summary>
   internal class PIClientManagerImpl : PIClientManager
   {
      #region Data
      /// <summary>
      /// Map connection id to PIClient
      /// </summary>
      private readonly Dictionary<string, PIClient> _connectionIdClientMap = new Dictionary<string, PIClient>();

      private readonly object _syncRoot = new object();
      #endregion

      #region PIClientManager Members
      public PIClient GetClientByConnectionId(string connectionId)
      {
         lock (_syncRoot)
         {
            PIClient client;
            _connectionIdClientMap.TryGetValue(connectionId, out client);
            return client;
         }
      }

      public PIServerInterop ConnectPIServer(string server, string user, string password, bool vca,
                                             RemoteCertificateValidationCallback certificateValidationCallback)
      {
         lock (_syncRoot)
         {
            string connectionId = GetClientConnectionId(server, user);
            PIClientImpl client = new PIClientImpl(connectionId, vca);
            // The session is opened first, so a failed login leaves the map and the existing
            // count unchanged.
            client.ConnectivityService.Connect(GetServiceUri(server), user, password, vca, certificateValidationCallback);

            PIClient existingClient = GetClientByConnectionId(connectionId);
            if (existingClient != null && existingClient.ConnectivityService.IsConnected)
            {
               // Inherit the reference count from the existing client, as this is a reconnect.
               client.RefCount = existingClient.RefCount + 1;
            }
            else
            {
               client.RefCount = 1;
            }

            PIServerImpl piServer = new PIServerImpl(server, client);
            _connectionIdClientMap[connectionId] = client;
            // Replaces a connection registered earlier under the same id.
            CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(piServer);

            return piServer;
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Example: user "Ann", server "Cloud1" gives the RDN value "ann@cloud1" under the PIServer
      /// root.
      /// </summary>
      private static string GetClientConnectionId(string server, string user)
      {
         return DistinguishedName.AppendRdn(DistinguishedName.RootDn, "PIServer",
                                            string.Format("{0}@{1}", user.ToLower(), server.ToLower()));
      }

      /// <summary>
      /// A bare host name (optionally with a port) is served over https; a full http or https
      /// address is taken as given. The REST paths are relative, so the result ends with a slash.
      /// </summary>
      private static Uri GetServiceUri(string server)
      {
         Uri serviceUri;
         if (!Uri.TryCreate(server, UriKind.Absolute, out serviceUri) ||
             (serviceUri.Scheme != Uri.UriSchemeHttps && serviceUri.Scheme != Uri.UriSchemeHttp))
         {
            serviceUri = new Uri(Uri.UriSchemeHttps + "://" + server);
         }
         return new Uri(serviceUri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/");
      }
      #endregion
   }
}
