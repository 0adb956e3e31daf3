using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Base of the network models (organization, organization vDC and external networks): built
    /// from the network's view, or as a stub known by href that reads the view on first use.
    /// Addressing comes from the network's (first) IP scope.
    /// </summary>
    internal abstract class NetworkImplBase : CIObjectImpl
    {
        private Network _extensionData;

        protected NetworkImplBase(string id, string name, string typeName, string href, string type, CIClient client)
            : base(id, name, null, typeName, href, type, client)
        {
            IsInitialized = false;
        }

        protected NetworkImplBase(Network view, string typeName, CIClient client)
            : base(IdUtil.GetIdFromUrl(view.Href, "urn:vcloud:network"), view.Name, view.Description, typeName, view.Href, view.Type, client)
        {
            _extensionData = view;
        }

        public object ExtensionData
        {
            get
            {
                Initialize();
                return _extensionData;
            }
        }

        protected Network View
        {
            get
            {
                Initialize();
                return _extensionData;
            }
        }

        /// <summary>
        /// The IP scope of the network: the single one of API 1.5, else the first.
        /// </summary>
        protected IpScope Scope
        {
            get
            {
                NetworkConfiguration configuration = View == null ? null : View.Configuration;
                if (configuration == null)
                {
                    return null;
                }
                if (configuration.IpScope != null)
                {
                    return configuration.IpScope;
                }
                return configuration.IpScopes != null && configuration.IpScopes.IpScope != null && configuration.IpScopes.IpScope.Length > 0
                    ? configuration.IpScopes.IpScope[0]
                    : null;
            }
        }

        public string Netmask
        {
            get { return Scope == null ? null : Scope.Netmask; }
        }

        protected IPAddress ScopeGateway
        {
            get
            {
                IPAddress gateway;
                return Scope != null && IPAddress.TryParse(Scope.Gateway, out gateway) ? gateway : null;
            }
        }

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            IsInitialized = true;
            _extensionData = CIClient.ConnectivityService.ViewClient.GetView<Network>(base.Href);
            Initialize(CreateFromView(_extensionData));
        }

        /// <summary>
        /// A full object of the same kind from the network's view.
        /// </summary>
        protected abstract NetworkImplBase CreateFromView(Network view);
    }
}
