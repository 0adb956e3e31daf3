/*
 * Holds a read-only snapshot of a standard virtual switch's security policy, together with its raw
 * server data and the switch it belongs to.
 */
using System;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking
{
    internal class VirtualSwitchSecurityPolicyImpl : VersionedObjectImpl, VirtualSwitchSecurityPolicyInterop
    {
        private readonly VIAutomation _client;

        /// <summary>
        /// A null client, extension data or switch throws ArgumentNullException naming that
        /// argument. VirtualSwitch is assigned before Uid because the uid is the switch's Uid plus
        /// a fixed VirtualSwitchSecurityPolicy RDN.
        /// </summary>
        internal VirtualSwitchSecurityPolicyImpl(VIAutomation client, Vim.HostNetworkSecurityPolicy extensionData, bool allowPromiscuous, bool forgedTransmits, bool macChanges, VirtualSwitch virtualSwitch)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (extensionData == null)
                throw new ArgumentNullException("extensionData");
            if (virtualSwitch == null)
                throw new ArgumentNullException("virtualSwitch");

            _client = client;
            ExtensionData = extensionData;
            VirtualSwitch = virtualSwitch;
            Uid = DistinguishedName.AppendRdn(VirtualSwitch.Uid, "VirtualSwitchSecurityPolicy", "VirtualSwitchSecurityPolicy");

            AllowPromiscuous = allowPromiscuous;
            ForgedTransmits = forgedTransmits;
            MacChanges = macChanges;
        }

        public string Uid { get; private set; }

        VIAutomation VIObjectCoreInterop.Client { get { return _client; } }

        public object ExtensionData { get; private set; }

        /// <summary>
        /// Both lock methods are no-ops because the extension data never changes after
        /// construction.
        /// </summary>
        void Types.V1.ExtensionData.LockUpdates() { }

        void Types.V1.ExtensionData.UnlockUpdates() { }

        public bool AllowPromiscuous { get; private set; }

        public bool ForgedTransmits { get; private set; }

        public bool MacChanges { get; private set; }

        public VirtualSwitch VirtualSwitch { get; private set; }
    }
}
