/*
 * Models a vApp network whose addresses, DNS settings, static IP pool, connection type, firewall
 * and NAT flags, parent networks, owning vApp and view are either all given to the full
 * constructor or fetched by id on the first read. Every getter calls Initialize before it reads
 * its field. Initialize returns at once when IsInitialized is set. For a stub it asks the client's
 * vApp network service for the network by Id and copies the first result's fields into this
 * instance. A stub whose lookup finds nothing keeps its empty values and is not looked up again.
 */
using System.Linq;
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a vApp network, from its query record and view, or as a stub known by id
    /// and name that is read on first use.
    /// </summary>
    internal class CIVAppNetworkImpl : CIObjectImpl, CIVAppNetworkInterop
    {
        private IPAddress _gateway;
        private IPAddress _primaryDns;
        private IPAddress _secondaryDns;
        private IPAddress _netmask;
        private string _dnsSuffix;
        private IPRangeList _staticIPPool;
        private CIVAppNetworkConnectionType _connectionType;
        private bool _firewallEnabled;
        private bool _natEnabled;
        private OrgNetworkImpl _parentOrgNetwork;
        private OrgVdcNetworkImpl _parentOrgVdcNetwork;
        private CIVAppImpl _vApp;
        private VAppNetwork _extensionData;

        /// <summary>
        /// Stub known by id and name; read on first use.
        /// </summary>
        public CIVAppNetworkImpl(string id, string name, CIClient client)
            : base(id, name, null, "CIVAppNetwork", null, null, client)
        {
            // Clearing the flag marks this object as a stub, so the first getter call runs the
            // lookup; the full constructor leaves the flag as the base constructor set it.
            IsInitialized = false;
        }

        /// <summary>
        /// From the query record and the view.
        /// </summary>
        public CIVAppNetworkImpl(string id, string name, string description, string href, string type, IPAddress gateway, IPAddress primaryDns, IPAddress secondaryDns, IPAddress netmask, string dnsSuffix, IPRangeList staticIPPool, CIVAppNetworkConnectionType connectionType, bool firewallEnabled, bool natEnabled, OrgNetworkImpl parentOrgNetwork, OrgVdcNetworkImpl parentOrgVdcNetwork, CIVAppImpl vApp, VAppNetwork extensionData, CIClient client)
            : base(id, name, description, "CIVAppNetwork", href, type, client)
        {
            // No argument is checked; a null address, pool, parent network or view is stored and
            // later returned as null.
            _gateway = gateway;
            _primaryDns = primaryDns;
            _secondaryDns = secondaryDns;
            _netmask = netmask;
            _dnsSuffix = dnsSuffix;
            _staticIPPool = staticIPPool;
            _connectionType = connectionType;
            _firewallEnabled = firewallEnabled;
            _natEnabled = natEnabled;
            _parentOrgNetwork = parentOrgNetwork;
            _parentOrgVdcNetwork = parentOrgVdcNetwork;
            _vApp = vApp;
            _extensionData = extensionData;
        }

        public IPAddress Gateway
        {
            get
            {
                // On a stub the field still holds its default here until Initialize fills it from
                // the lookup; the same order holds in every getter below.
                Initialize();
                return _gateway;
            }
        }

        public IPAddress PrimaryDns
        {
            get
            {
                Initialize();
                return _primaryDns;
            }
        }

        public IPAddress SecondaryDns
        {
            get
            {
                Initialize();
                return _secondaryDns;
            }
        }

        public IPAddress Netmask
        {
            get
            {
                Initialize();
                return _netmask;
            }
        }

        public string DnsSuffix
        {
            get
            {
                Initialize();
                return _dnsSuffix;
            }
        }

        public IPRangeList StaticIPPool
        {
            get
            {
                Initialize();
                return _staticIPPool;
            }
        }

        public CIVAppNetworkConnectionType ConnectionType
        {
            get
            {
                Initialize();
                return _connectionType;
            }
        }

        public bool FirewallEnabled
        {
            get
            {
                Initialize();
                return _firewallEnabled;
            }
        }

        public bool NatEnabled
        {
            get
            {
                Initialize();
                return _natEnabled;
            }
        }

        public OrgNetworkImpl ParentOrgNetwork
        {
            get
            {
                Initialize();
                return _parentOrgNetwork;
            }
        }

        public OrgVdcNetworkImpl ParentOrgVdcNetwork
        {
            get
            {
                Initialize();
                return _parentOrgVdcNetwork;
            }
        }

        public CIVAppImpl VApp
        {
            get
            {
                Initialize();
                return _vApp;
            }
        }

        public VAppNetwork ExtensionData
        {
            get
            {
                Initialize();
                return _extensionData;
            }
        }

        /// <summary>
        /// Overridden so that a stub, which is built with a null href, loads before its href is
        /// returned.
        /// </summary>
        public override string Href
        {
            get
            {
                Initialize();
                return base.Href;
            }
            // The setter writes the base value without loading, so it can be called on a stub
            // without a service call.
            internal set { base.Href = value; }
        }

        /// <summary>
        /// The explicit interface member returns the VApp property, so callers through
        /// CIVAppNetwork also trigger the load.
        /// </summary>
        CIVApp CIVAppNetwork.VApp
        {
            get { return VApp; }
        }

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            // Marked first, so reading Id and Name below gives the stub values.
            IsInitialized = true;
            // Only the first network the service returns for the id is used; an empty result makes
            // loaded null.
            var loaded = (CIVAppNetworkImpl)CIClient.VAppNetworkService.GetVAppNetwork(Id).FirstOrDefault();
            // With no result, every field keeps its default (null addresses and parents, false
            // flags, the default connection type) and, since IsInitialized is already true, later
            // reads do not query again.
            if (loaded != null)
            {
                // The loaded object goes first to the one-argument Initialize overload, then each
                // field this class declares is copied across.
                Initialize(loaded);
                _gateway = loaded._gateway;
                _primaryDns = loaded._primaryDns;
                _secondaryDns = loaded._secondaryDns;
                _netmask = loaded._netmask;
                _dnsSuffix = loaded._dnsSuffix;
                _staticIPPool = loaded._staticIPPool;
                _connectionType = loaded._connectionType;
                _firewallEnabled = loaded._firewallEnabled;
                _natEnabled = loaded._natEnabled;
                _parentOrgNetwork = loaded._parentOrgNetwork;
                _parentOrgVdcNetwork = loaded._parentOrgVdcNetwork;
                _vApp = loaded._vApp;
                _extensionData = loaded._extensionData;
            }
        }
    }
}
