using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// The core service of the cloud component (created by CIServiceFactory by name).
    /// </summary>
    internal class CICoreServiceImpl : CICoreServiceInterop
    {
        public CICoreServiceImpl()
        {
            ClientManager = new CIClientManagerImpl();
        }

        public CIClientManager ClientManager { get; private set; }
    }

    /// <summary>
    /// Keeps one client per cloud server connection.
    /// </summary>
    internal class CIClientManagerImpl : CIClientManager
    {
        private readonly Dictionary<string, CIClient> _clients = new Dictionary<string, CIClient>();

        public CIClient GetClientByConnectionId(string connectionId)
        {
            lock (_clients)
            {
                CIClient client;
                return connectionId != null && _clients.TryGetValue(connectionId, out client) ? client : null;
            }
        }

        /// <summary>
        /// Registers the client under its connection id, replacing any earlier one.
        /// </summary>
        public void AddClient(CIClient client)
        {
            lock (_clients)
            {
                _clients[client.ConnectionId] = client;
            }
        }

        public CIServerInterop ConnectCIServer(string server, int port, string org, string user, string password, string sessionId,
                                               RemoteCertificateValidationCallback certificateValidationCallback)
        {
            // The REST client creates its own web requests, which take the process-wide callback.
            ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
            Uri serviceUri = GetServiceUri(server, port);
            var viewClient = new CloudClient();
            Session session;
            try
            {
                session = sessionId == null
                   ? viewClient.Connect(serviceUri.AbsoluteUri, org, user, password)
                   : viewClient.Connect(serviceUri.AbsoluteUri, sessionId);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, "CloudImpl_CIClientManagerImpl_ConnectCIServer", null);
            }

            // Example: user "Ann" on 127.0.0.1:8443 gives the RDN value "ann@127.0.0.1:8443" under the
            // CIServer key, which marks cloud connections.
            string connectionId = DistinguishedName.AppendRdn(DistinguishedName.RootDn, "CIServer",
               string.Format("{0}@{1}", session.User, serviceUri.Authority).ToLowerInvariant());
            var client = new CIClientImpl(connectionId, viewClient, session);
            AddClient(client);
            var ciServer = new CIServerImpl(serviceUri.Host, client);
            CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(ciServer);
            return ciServer;
        }

        /// <summary>
        /// A bare host is reached over https on the port; a full http or https address is taken as
        /// given. The REST paths are relative to the API root, so the result ends with "/api/".
        /// </summary>
        private static Uri GetServiceUri(string server, int port)
        {
            Uri serviceUri;
            if (!Uri.TryCreate(server, UriKind.Absolute, out serviceUri) ||
                (serviceUri.Scheme != Uri.UriSchemeHttps && serviceUri.Scheme != Uri.UriSchemeHttp))
            {
                serviceUri = new UriBuilder(Uri.UriSchemeHttps, server, port).Uri;
            }
            string path = serviceUri.GetLeftPart(UriPartial.Path).TrimEnd('/');
            return new Uri(path.EndsWith("/api", StringComparison.OrdinalIgnoreCase) ? path + "/" : path + "/api/");
        }
    }
}
