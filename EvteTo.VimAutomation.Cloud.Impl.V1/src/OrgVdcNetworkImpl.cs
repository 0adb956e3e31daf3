/*
 * Models an organization vDC network, built either from a bare reference or from a network view
 * that has been read. Its organization vDC is found from the view's "up" link only when first
 * asked for. It is then created as a stub with an id and a name through the organization vDC
 * service and cached. DefaultGateway is the scope gateway of the network.
 */
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of an organization vDC network.
    /// </summary>
    internal class OrgVdcNetworkImpl : NetworkImplBase, OrgVdcNetworkInterop
    {
        /// <summary>
        /// Cached after the first lookup that succeeds; it stays null, and is looked up again on
        /// each read, while there is no view or no "up" link.
        /// </summary>
        private Types.V1.OrgVdc _orgVdc;

        /// <summary>
        /// The id is cut from the reference's href using the id type name of OrgNetworkImpl.
        /// </summary>
        public OrgVdcNetworkImpl(Reference reference, CIClient client)
            : base(IdUtil.GetIdFromUrl(reference.Href, OrgNetworkImpl.ApiTypeInfo.IdTypeName), reference.Name, "OrgVdcNetwork", reference.Href, reference.Type, client)
        {
        }

        public OrgVdcNetworkImpl(Network view, CIClient client)
            : base(view, "OrgVdcNetwork", client)
        {
        }

        public Types.V1.OrgVdc OrgVdc
        {
            get
            {
                // When View is null, no lookup is made and null is returned.
                if (_orgVdc == null && View != null)
                {
                    Link vdcLink = LinkUtil.GetLinkByRelation(View.Link, "up");
                    if (vdcLink != null)
                    {
                        // This is a stub made from the link's href id and the link's name; its own
                        // view is read only when one of its members calls Initialize.
                        _orgVdc = CIClient.OrganizationVdcService.CreateOrganizationVdc(
                            IdUtil.GetIdFromUrl(vdcLink.Href, OrgVdcImpl.ApiTypeInfo.IdTypeName), vdcLink.Name);
                    }
                }
                return _orgVdc;
            }
        }

        public IPAddress DefaultGateway
        {
            get { return ScopeGateway; }
        }

        /// <summary>
        /// Gives the base class an object of this concrete type for a given view.
        /// </summary>
        protected override NetworkImplBase CreateFromView(Network view)
        {
            return new OrgVdcNetworkImpl(view, CIClient);
        }
    }
}
