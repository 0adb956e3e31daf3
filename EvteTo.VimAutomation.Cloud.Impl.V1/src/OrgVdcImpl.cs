using System;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;
using ProviderVdc = EvteTo.VimAutomation.Cloud.Types.V1.ProviderVdc;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of an organization vDC, built from its view (an AdminVdc for a provider
    /// administrator) or as a stub known by id and name that reads the view on first use.
    /// </summary>
    internal class OrgVdcImpl : CIObjectImpl, OrgVdcInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(OrgVdcImpl), "urn:vcloud:vdc");

        private Vdc _extensionData;
        private Org _org;
        private ProviderVdc _providerVdc;

        /// <summary>
        /// Stub known by id and name; the view is read on first use.
        /// </summary>
        public OrgVdcImpl(string id, string name, CIClient client)
            : base(id, name, null, "OrgVdc", null, null, client)
        {
            IsInitialized = false;
        }

        /// <summary>
        /// Full object from the vDC's view; org may be null (then it is found from the view's link).
        /// </summary>
        public OrgVdcImpl(Vdc view, Org org, CIClient client)
            : base(IdUtil.GetIdFromUrl(view.Href, ApiTypeInfo.IdTypeName), view.Name, view.Description, "OrgVdc", view.Href, view.Type, client)
        {
            _extensionData = view;
            _org = org;
        }

        public override string Href
        {
            get
            {
                Initialize();
                return base.Href;
            }
            internal set { base.Href = value; }
        }

        public object ExtensionData
        {
            get
            {
                Initialize();
                return _extensionData;
            }
        }

        public Org Org
        {
            get
            {
                Initialize();
                if (_org == null && _extensionData != null && _extensionData.Link != null)
                {
                    foreach (Link link in _extensionData.Link.GetByRel("up"))
                    {
                        if (link.Type != null && link.Type.EndsWith(".org+xml", StringComparison.OrdinalIgnoreCase))
                        {
                            _org = CIClient.OrganizationService.GetLazyOrganization(
                                IdUtil.GetIdFromUrl(link.Href, OrgImpl.ApiTypeInfo.IdTypeName));
                            break;
                        }
                    }
                }
                return _org;
            }
        }

        /// <summary>
        /// The provider vDC backing this vDC; only a provider administrator's view names it.
        /// </summary>
        public ProviderVdc ProviderVdc
        {
            get
            {
                Initialize();
                var adminView = _extensionData as AdminVdc;
                if (_providerVdc == null && adminView != null && adminView.ProviderVdcReference != null)
                {
                    _providerVdc = CIClient.ProviderVdcService.CreateProviderVdc(adminView.ProviderVdcReference, CIClient);
                }
                return _providerVdc;
            }
        }

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            // Marked first, so reading Id below gives the stub value.
            IsInitialized = true;
            Link link = CIClient.QueryService.ResolveLinkById(Id);
            var view = CIClient.ConnectivityService.ViewClient.GetView<Vdc>(link.Href);
            Initialize(new OrgVdcImpl(view, _org, CIClient));
            _extensionData = view;
        }
    }
}
