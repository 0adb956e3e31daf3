using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Interop.V1;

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
    }
}
