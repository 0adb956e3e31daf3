using EvteTo.VimAutomation.Cloud.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of an organization. It can start as a stub known by id and/or name and load
    /// its view on first read.
    /// </summary>
    internal class OrgImpl : CIObjectImpl, OrgInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(OrgImpl), "urn:vcloud:org");

        private Views.Org _extensionData;

        /// <summary>
        /// Stub known by name; loaded on first read.
        /// </summary>
        public OrgImpl(string name, CIClient client)
            : this(null, name, client)
        {
        }

        /// <summary>
        /// Stub known by id (looked up by id) or else by name; loaded on first read.
        /// </summary>
        public OrgImpl(string id, string name, CIClient client)
            : base(id, name, null, "Org", null, null, client)
        {
            IsInitialized = false;
        }

        /// <summary>
        /// Full object from the organization's view.
        /// </summary>
        public OrgImpl(Views.Org view, CIClient client)
            : base(IdUtil.GetIdFromUrl(view.Href, ApiTypeInfo.IdTypeName), view.Name, view.Description, "Org", view.Href, view.Type, client)
        {
            _extensionData = view;
        }

        public override string Name
        {
            get
            {
                if (base.Name == null)
                {
                    Initialize();
                }
                return base.Name;
            }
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

        protected override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            // Marked first, so reading Id and Name below gives the stub values.
            IsInitialized = true;
            OrgImpl org = CIClient.OrganizationService.LoadOrganization(Id, base.Name);
            if (org != null)
            {
                Initialize(org);
                _extensionData = org._extensionData;
            }
        }
    }
}
