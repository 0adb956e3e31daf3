using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// The VI server data of a VM, which the extension section of its view carries for a provider
    /// administrator.
    /// </summary>
    internal class VmVimInfo
    {
        /// <summary>
        /// The VM on its VI server (server reference, managed object id, object type); null when the
        /// extension names none.
        /// </summary>
        public VimObjectRef VmVimObjectRef { get; set; }
    }
}
