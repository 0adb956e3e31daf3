/*
 * Models an external network built from its full view; when a stub is read, the shared base loads
 * the view and calls CreateFromView, which rebuilds the same kind of object from it.
 */
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Internal model of an external network.
    /// </summary>
    internal class ExternalNetworkImpl : NetworkImplBase, ExternalNetworkInterop
    {
        public ExternalNetworkImpl(Network view, CIClient client)
            : base(view, "ExternalNetwork", client)
        {
        }

        protected override NetworkImplBase CreateFromView(Network view)
        {
            return new ExternalNetworkImpl(view, CIClient);
        }
    }
}
