/*
 * Holds the settings of a VI server attached to the cloud: login user, URL, enabled flag, version,
 * status, shield manager host, busy flag, instance UUID and the VimServer view. All values are
 * fixed by the constructor and returned as given. There is no stub form and no Initialize call, so
 * ExtensionData returns only the view passed in, which may be null.
 */
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of a VI server attached to the cloud, from its VimServer view.
    /// </summary>
    internal class CIVirtualCenterServerImpl : CIObjectImpl
    {
        /// <summary>
        /// Static, so a single instance pairs this class with its urn type name for all such
        /// servers.
        /// </summary>
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(CIVirtualCenterServerImpl), "urn:vcloud:vimserver");

        private string _userName;
        private string _url;
        /// <summary>
        /// Nullable, so an enabled state the caller does not know stays null, whereas the busy flag
        /// is always true or false.
        /// </summary>
        private bool? _isEnabled;
        private string _version;
        private string _status;
        private string _shieldManagerHost;
        private bool _isBusy;
        private string _instanceUuid;
        /// <summary>
        /// Never fetched later; null here means ExtensionData returns null.
        /// </summary>
        private VimServer _extensionData;

        public CIVirtualCenterServerImpl(string id, string name, string description, string userName, string url, bool? isEnabled, string version, string status, string shieldManagerHost, bool isBusy, string instanceUuid, string href, string type, CIClient client, VimServer extensionData)
            : base(id, name, description, "CIVirtualCenterServer", href, type, client)
        {
            _userName = userName;
            _url = url;
            _isEnabled = isEnabled;
            _version = version;
            _status = status;
            _shieldManagerHost = shieldManagerHost;
            _isBusy = isBusy;
            _instanceUuid = instanceUuid;
            _extensionData = extensionData;
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
        }

        public bool? IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
        }

        public string Status
        {
            get
            {
                return _status;
            }
        }

        public string ShieldManagerHost
        {
            get
            {
                return _shieldManagerHost;
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
        }

        public string InstanceUuid
        {
            get
            {
                return _instanceUuid;
            }
        }

        public VimServer ExtensionData
        {
            get
            {
                return _extensionData;
            }
        }
    }
}
