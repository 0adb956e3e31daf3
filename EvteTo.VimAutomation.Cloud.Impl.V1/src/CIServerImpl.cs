using System;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// A cloud server connection as the cmdlets see it; its Id and Uid are the connection id of
    /// its client.
    /// </summary>
    internal class CIServerImpl : VersionedObjectImpl, CIServerInterop
    {
        private readonly CIClientImpl _client;

        /// <param name="name">Server name as given to connect</param>
        /// <param name="client">Client of the connection</param>
        public CIServerImpl(string name, CIClientImpl client)
        {
            Name = name;
            _client = client;
        }

        public string Name { get; private set; }

        public string Id
        {
            get { return _client.ConnectionId; }
        }

        public string Uid
        {
            get { return _client.ConnectionId; }
        }

        public bool IsConnected
        {
            get { return _client.ConnectivityService.IsConnected; }
        }

        public Uri ServiceUri
        {
            get { return _client.ConnectivityService.ServiceUri; }
        }

        public string SessionSecret
        {
            get { return _client.ConnectivityService.ViewClient.SessionKey; }
        }

        /// <summary>
        /// Objects with the same uid are equal, so a reconnect replaces the earlier server in the
        /// default server list.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VIObjectCore && Uid == ((VIObjectCore)obj).Uid;
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }
    }
}
