/*
 * Models one network adapter of a VM from the VM's network connection, kept as ExtensionData,
 * together with values the caller has already worked out: MAC address, allocation mode, vApp
 * network, IP addresses and flags. It has no href, no media type and no id prefix of its own; its
 * id is composed from the owning VM. All properties are plain reads of fields set once in the
 * constructor.
 */
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a network adapter of a VM, from its network connection; its id is the VM's
    /// id with the index of the connection.
    /// </summary>
    internal class CINetworkAdapterImpl : CIObjectImpl, CINetworkAdapterInterop
    {
        private string _macAddress;
        private IPAddressAllocationMode _iPAddressAllocationMode;
        private CIVAppNetwork _vAppNetwork;
        private bool _connected;
        /// <summary>
        /// Index is also part of the id and name, so two adapters of one VM need distinct indexes
        /// to get distinct Uids.
        /// </summary>
        private int _index;
        private bool _isPrimary;
        private CIVM _vM;
        /// <summary>
        /// IPAddress and ExternalIPAddress are stored as given and may be null; nothing here checks
        /// them against the allocation mode.
        /// </summary>
        private IPAddress _iPAddress;
        private IPAddress _externalIPAddress;
        private NetworkConnection _extensionData;

        /// <summary>
        /// Example: VM id "V" with index 2 gives the id "V/2" and the name "NetworkAdapter2". Since
        /// this id is never null, the base always builds a Uid under the key "CINetworkAdapter". vM
        /// must not be null, because its Id is read before anything else runs.
        /// </summary>
        public CINetworkAdapterImpl(string macAddress, IPAddressAllocationMode iPAddressAllocationMode, CIVAppNetwork vAppNetwork, bool connected, int index, bool isPrimary, CIVM vM, IPAddress iPAddress, IPAddress externalIPAddress, NetworkConnection extensionData, CIClient client)
            : base(vM.Id + "/" + index, "NetworkAdapter" + index, null, "CINetworkAdapter", null, null, client)
        {
            _macAddress = macAddress;
            _iPAddressAllocationMode = iPAddressAllocationMode;
            _vAppNetwork = vAppNetwork;
            _connected = connected;
            _index = index;
            _isPrimary = isPrimary;
            _vM = vM;
            _iPAddress = iPAddress;
            _externalIPAddress = externalIPAddress;
            _extensionData = extensionData;
        }

        public string MacAddress
        {
            get
            {
                return _macAddress;
            }
        }

        public IPAddressAllocationMode IPAddressAllocationMode
        {
            get
            {
                return _iPAddressAllocationMode;
            }
        }

        public CIVAppNetwork VAppNetwork
        {
            get
            {
                return _vAppNetwork;
            }
        }

        public bool Connected
        {
            get
            {
                return _connected;
            }
        }

        public int Index
        {
            get
            {
                return _index;
            }
        }

        public bool IsPrimary
        {
            get
            {
                return _isPrimary;
            }
        }

        public CIVM VM
        {
            get
            {
                return _vM;
            }
        }

        public IPAddress IPAddress
        {
            get
            {
                return _iPAddress;
            }
        }

        public IPAddress ExternalIPAddress
        {
            get
            {
                return _externalIPAddress;
            }
        }

        public NetworkConnection ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }
    }
}
