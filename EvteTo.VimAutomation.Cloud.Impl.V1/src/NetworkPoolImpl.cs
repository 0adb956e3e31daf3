/*
 * Models a network pool from counts and a view handed in at construction; its type name is always
 * "NetworkPool", and each property returns its stored value with no server call.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using NetworkPool = EvteTo.VimAutomation.Cloud.Views.NetworkPool;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a network pool (fence, port group, VLAN or VXLAN backed).
    /// </summary>
    internal class NetworkPoolImpl : CIObjectImpl, NetworkPoolInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(NetworkPoolImpl), "urn:vcloud:networkpool");

        /// <summary>
        /// Both counts are nullable, so an unknown count stays null instead of becoming zero.
        /// </summary>
        private int? _usedNetworksCount;
        private int? _totalNetworksCount;
        private NetworkPool _extensionData;

        public NetworkPoolImpl(string id, string name, string description, string href, string type, int? usedNetworksCount, int? totalNetworksCount, CIClient client, NetworkPool extensionData)
            : base(id, name, description, "NetworkPool", href, type, client)
        {
            _usedNetworksCount = usedNetworksCount;
            _totalNetworksCount = totalNetworksCount;
            _extensionData = extensionData;
        }

        public int? UsedNetworksCount
        {
            get
            {
                return _usedNetworksCount;
            }
        }

        public int? TotalNetworksCount
        {
            get
            {
                return _totalNetworksCount;
            }
        }

        /// <summary>
        /// Returns the view as it was given, which may be null; unlike the network models, it never
        /// loads a view on first read.
        /// </summary>
        public NetworkPool ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }
    }
}
