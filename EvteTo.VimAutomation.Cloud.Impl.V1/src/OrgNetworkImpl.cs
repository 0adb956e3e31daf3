/*
 * Models an organization network, either as a stub made from a reference, whose view the base
 * loads on first use, or from a full view with its organization.
 */
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of an organization network.
    /// </summary>
    internal class OrgNetworkImpl : NetworkImplBase, OrgNetworkInterop
    {
        internal static ApiTypeInfo ApiTypeInfo = new ApiTypeInfo(typeof(OrgNetworkImpl), "urn:vcloud:network");

        private Types.V1.Org _org;

        public OrgNetworkImpl(Reference reference, CIClient client)
            : base(IdUtil.GetIdFromUrl(reference.Href, ApiTypeInfo.IdTypeName), reference.Name, "OrgNetwork", reference.Href, reference.Type, client)
        {
        }

        public OrgNetworkImpl(Network view, Types.V1.Org org, CIClient client)
            : base(view, "OrgNetwork", client)
        {
            _org = org;
        }

        public Types.V1.Org Org
        {
            get
            {
                // When no organization was given, it is found from the view's "up" link: the
                // link's href becomes an org id (".../org/abc" gives "urn:vcloud:org:abc"), and
                // the lazy organization fetched for it is cached in _org.
                if (_org == null && View != null)
                {
                    Link orgLink = LinkUtil.GetLinkByRelation(View.Link, "up");
                    if (orgLink != null)
                    {
                        _org = CIClient.OrganizationService.GetLazyOrganization(IdUtil.GetIdFromUrl(orgLink.Href, OrgImpl.ApiTypeInfo.IdTypeName));
                    }
                }
                return _org;
            }
        }

        public IPAddress Gateway
        {
            get { return ScopeGateway; }
        }

        protected override NetworkImplBase CreateFromView(Network view)
        {
            // Passes on _org, which is null for a stub made from a reference, so Org then derives
            // the organization from the view.
            return new OrgNetworkImpl(view, _org, CIClient);
        }
    }
}
