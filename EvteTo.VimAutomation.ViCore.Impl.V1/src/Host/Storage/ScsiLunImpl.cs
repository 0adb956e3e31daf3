/*
 * Wraps one SCSI LUN record from the server together with the id of the host that sees it and the
 * client it came from. Id, Name and ConsoleDeviceName are read from that record on every access.
 * Id joins the host id with the LUN key, while Uid uses the canonical name through
 * GenerateScsiUid. The host object itself is fetched only on first access to VMHost and then
 * cached.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage
{
    /// <summary>
    /// A SCSI logical unit a host sees, named by its canonical name and nested under the host.
    /// </summary>
    public class ScsiLunImpl : VersionedObjectImpl, ScsiLunInterop
    {
        private readonly string _vmHostId;
        private readonly VimClient _client;
        /// <summary>
        /// This cache starts out null and is filled by the first read of VMHost.
        /// </summary>
        private VMHostInterop _vmHost;

        public ScsiLunImpl(string vmHostId, string hostStorageSystemId, EvteTo.Vim.ScsiLun extensionData, VimClient client)
        {
            _vmHostId = vmHostId;
            _client = client;
            HostStorageSystemId = hostStorageSystemId;
            ExtensionData = extensionData;
        }

        /// <summary>
        /// The uid of a LUN: the uid of its host extended by the canonical name.
        /// </summary>
        public static string GenerateScsiUid(string vmHostUid, string canonicalName)
        {
            return DistinguishedName.AppendRdn(vmHostUid, "ScsiLun", canonicalName);
        }

        public string Id
        {
            // With host id "HostSystem-host-9" and LUN key K, Id is "HostSystem-host-9/K". The
            // cast throws if ExtensionData is not an EvteTo.Vim.ScsiLun.
            get { return _vmHostId + "/" + ((EvteTo.Vim.ScsiLun)ExtensionData).Key; }
        }

        public string Name
        {
            get { return ((EvteTo.Vim.ScsiLun)ExtensionData).CanonicalName; }
        }

        public string ConsoleDeviceName
        {
            get { return ((EvteTo.Vim.ScsiLun)ExtensionData).DeviceName; }
        }

        public string Uid
        {
            // Unlike Id, this uses the canonical name and the connection, so it also tells apart
            // the same host id seen through different connections.
            get { return GenerateScsiUid(DistinguishedName.AppendRdn(_client.ConnectionId, "VMHost", _vmHostId), Name); }
        }

        public VMHostInterop VMHost
        {
            // If the lookup returns null, nothing is cached, and the next read asks the MoService
            // again.
            get { return _vmHost ?? (_vmHost = _client.MoService.GetMoById<VMHostInterop>(_vmHostId)); }
        }

        public string HostStorageSystemId { get; private set; }

        public object ExtensionData { get; private set; }

        /// <summary>
        /// The stored VimClient is returned as a VIAutomation.
        /// </summary>
        public VIAutomation Client
        {
            get { return _client; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
