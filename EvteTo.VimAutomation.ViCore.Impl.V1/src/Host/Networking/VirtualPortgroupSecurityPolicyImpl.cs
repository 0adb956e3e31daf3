/*
 * Holds a snapshot of a port group's security policy: three flags, an Inherited flag for each, the
 * raw server policy and the owning port group, all set once in the constructor and read-only
 * afterwards.
 */
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
    internal class VirtualPortgroupSecurityPolicyImpl : VersionedObjectImpl, VirtualPortGroupSecurityPolicyInterop
    {
        private readonly VIAutomation _client;

        /// <summary>
        /// Arguments are stored as given, with no null checks, but virtualPortGroup must be
        /// non-null because its Uid is read. The policy's Uid is the port group's Uid with a fixed
        /// VirtualPortGroupSecurityPolicy RDN appended, so each port group maps to a single policy
        /// uid.
        /// </summary>
        internal VirtualPortgroupSecurityPolicyImpl(VIAutomation client, Vim.HostNetworkSecurityPolicy extensionData, bool allowPromiscuous, bool forgedTransmits, bool macChanges, bool allowPromiscuousInherited, bool forgedTransmitsInherited, bool macChangesInherited, VirtualPortGroup virtualPortGroup)
        {
            _client = client;
            ExtensionData = extensionData;
            Uid = DistinguishedName.AppendRdn(virtualPortGroup.Uid, "VirtualPortGroupSecurityPolicy", "VirtualPortGroupSecurityPolicy");
            AllowPromiscuous = allowPromiscuous;
            ForgedTransmits = forgedTransmits;
            MacChanges = macChanges;
            AllowPromiscuousInherited = allowPromiscuousInherited;
            ForgedTransmitsInherited = forgedTransmitsInherited;
            MacChangesInherited = macChangesInherited;
            VirtualPortGroup = virtualPortGroup;
        }

        public string Uid { get; private set; }

        VIAutomation VIObjectCoreInterop.Client { get { return _client; } }

        public object ExtensionData { get; private set; }

        /// <summary>
        /// The extension data is fixed at construction, so there is no refresh to lock and both
        /// methods do nothing.
        /// </summary>
        void Types.V1.ExtensionData.LockUpdates() { }

        void Types.V1.ExtensionData.UnlockUpdates() { }

        public bool AllowPromiscuous { get; private set; }

        public bool ForgedTransmits { get; private set; }

        public bool MacChanges { get; private set; }

        public VirtualPortGroup VirtualPortGroup { get; private set; }

        public bool AllowPromiscuousInherited { get; private set; }

        public bool ForgedTransmitsInherited { get; private set; }

        public bool MacChangesInherited { get; private set; }
    }
}
