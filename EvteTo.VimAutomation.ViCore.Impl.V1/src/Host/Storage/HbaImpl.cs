/*
 * Plain read-only records describing a host's bus adapters, filled entirely by whoever constructs
 * them: nothing here queries the server. The Fibre Channel and iSCSI subclasses pass the shared
 * adapter values to the base constructor and add their own. The iSCSI adapter also holds an
 * authentication capability object and an authentication properties object. Every property has a
 * private setter, so an instance never changes after construction. From the client only the
 * connection id is kept, and Uid uses it to place the adapter under its host.
 */
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage
{
    /// <summary>
    /// A host bus adapter of a host, with the uids of the SCSI LUNs reachable through it.
    /// </summary>
    public class HbaImpl
    {
        /// <summary>
        /// Only the connection id is kept, not the client, because Uid is the only member that
        /// needs the connection.
        /// </summary>
        private readonly string _connectionId;

        /// <summary>
        /// The client must be non-null because its ConnectionId is read here. Every other argument,
        /// null included, is stored as given without checks.
        /// </summary>
        public HbaImpl(int bus, string device, string driver, string key, string model, string pci, string status, HbaType type,
            string vmHostId, string hostStorageSystemId, string[] scsiLunIds, VimClient client, HostHostBusAdapter extensionData)
        {
            Bus = bus;
            Device = device;
            Driver = driver;
            Key = key;
            Model = model;
            Pci = pci;
            Status = status;
            Type = type;
            VMHostId = vmHostId;
            HostStorageSystemId = hostStorageSystemId;
            // Only the array reference is stored, not a copy, so later changes to the caller's
            // array show through ScsiLunIds.
            ScsiLunIds = scsiLunIds;
            _connectionId = client.ConnectionId;
            ExtensionData = extensionData;
        }

        public int Bus { get; private set; }
        public string Device { get; private set; }
        public string Driver { get; private set; }
        public string Key { get; private set; }
        public string Model { get; private set; }
        public string Pci { get; private set; }
        public string Status { get; private set; }
        public HbaType Type { get; private set; }
        public string VMHostId { get; private set; }
        public string HostStorageSystemId { get; private set; }
        public string[] ScsiLunIds { get; private set; }
        public HostHostBusAdapter ExtensionData { get; private set; }

        /// <summary>
        /// The adapter key nested under the host of the connection.
        /// </summary>
        public string Uid
        {
            // Uid is rebuilt on every read and nests two levels: first a VMHost part with
            // VMHostId, then an Hba part with Key. Two adapters with the same Key on different
            // hosts therefore get different uids, because VMHostId differs.
            get { return DistinguishedName.AppendRdn(DistinguishedName.AppendRdn(_connectionId, "VMHost", VMHostId), "Hba", Key); }
        }

        public override string ToString()
        {
            // Returns Device, so an adapter built with a null device prints as null.
            return Device;
        }
    }

    /// <summary>
    /// A Fibre Channel adapter: world wide names, port type and speed.
    /// </summary>
    public class FibreChannelHbaImpl : HbaImpl
    {
        /// <summary>
        /// The typed extension data goes to the base ExtensionData property, so HostFibreChannelHba
        /// is usable as a HostHostBusAdapter. Only the four Fibre Channel values are kept here.
        /// </summary>
        public FibreChannelHbaImpl(int bus, string device, string driver, string key, string model, string pci, string status, HbaType type,
            string vmHostId, string hostStorageSystemId, long nodeWorldWideName, FibreChannelPortType portType, long portWorldWideName,
            long speed, string[] scsiLunIds, VimClient client, HostFibreChannelHba extensionData)
            : base(bus, device, driver, key, model, pci, status, type, vmHostId, hostStorageSystemId, scsiLunIds, client, extensionData)
        {
            NodeWorldWideName = nodeWorldWideName;
            PortType = portType;
            PortWorldWideName = portWorldWideName;
            Speed = speed;
        }

        /// <summary>
        /// The world wide names are kept as the raw long values passed in; this class does no
        /// formatting.
        /// </summary>
        public long NodeWorldWideName { get; private set; }
        public FibreChannelPortType PortType { get; private set; }
        public long PortWorldWideName { get; private set; }
        public long Speed { get; private set; }
    }

    /// <summary>
    /// An iSCSI adapter: its name and alias, speeds and CHAP capabilities and settings.
    /// </summary>
    public class IScsiHbaImpl : HbaImpl
    {
        /// <summary>
        /// Both the wrapped authentication objects and the raw server authentication properties are
        /// taken. The nullable speeds keep null as null, so a missing speed is not turned into
        /// zero.
        /// </summary>
        public IScsiHbaImpl(int bus, string device, string driver, string key, string model, string pci, string status, HbaType type,
            string vmHostId, string hostStorageSystemId, IScsiHbaAuthenticationCapabilityImpl authenticationCapability,
            IScsiHbaAuthenticationPropertiesImpl authenticationProperties, int? currentSpeedMb, string iScsiAlias, string iScsiName,
            bool isSoftwareBased, int? maxSpeedMb, string[] scsiLunIds, VimClient client,
            HostInternetScsiHbaAuthenticationProperties authenticationPropertiesData, HostInternetScsiHba extensionData)
            : base(bus, device, driver, key, model, pci, status, type, vmHostId, hostStorageSystemId, scsiLunIds, client, extensionData)
        {
            AuthenticationCapability = authenticationCapability;
            AuthenticationProperties = authenticationProperties;
            CurrentSpeedMb = currentSpeedMb;
            IScsiAlias = iScsiAlias;
            IScsiName = iScsiName;
            IsSoftwareBased = isSoftwareBased;
            MaxSpeedMb = maxSpeedMb;
            // This keeps the raw server record beside the wrapped AuthenticationProperties. It
            // stays internal so only code in this assembly can read it.
            AuthenticationPropertiesData = authenticationPropertiesData;
        }

        public IScsiHbaAuthenticationCapabilityImpl AuthenticationCapability { get; private set; }
        public IScsiHbaAuthenticationPropertiesImpl AuthenticationProperties { get; private set; }
        public int? CurrentSpeedMb { get; private set; }
        public string IScsiAlias { get; private set; }
        public string IScsiName { get; private set; }
        public bool IsSoftwareBased { get; private set; }
        public int? MaxSpeedMb { get; private set; }

        /// <summary>
        /// The CHAP settings as the server reports them, secrets included.
        /// </summary>
        internal HostInternetScsiHbaAuthenticationProperties AuthenticationPropertiesData { get; private set; }
    }

    /// <summary>
    /// Which CHAP and other authentication settings an iSCSI adapter lets be changed.
    /// </summary>
    public class IScsiHbaAuthenticationCapabilityImpl
    {
        /// <summary>
        /// Four flags are plain bool and three are bool?, so for mutual, target and target-mutual
        /// CHAP, null (not reported) is kept apart from false.
        /// </summary>
        public IScsiHbaAuthenticationCapabilityImpl(bool chapAuthSettable, bool krb5AuthSettable, bool? mutualChapSettable,
            bool spkmAuthSettable, bool srpAuthSettable, bool? targetChapSettable, bool? targetMutualChapSettable)
        {
            ChapAuthSettable = chapAuthSettable;
            Krb5AuthSettable = krb5AuthSettable;
            MutualChapSettable = mutualChapSettable;
            SpkmAuthSettable = spkmAuthSettable;
            SrpAuthSettable = srpAuthSettable;
            TargetChapSettable = targetChapSettable;
            TargetMutualChapSettable = targetMutualChapSettable;
        }

        public bool ChapAuthSettable { get; private set; }
        public bool Krb5AuthSettable { get; private set; }
        /// <summary>
        /// A null value here means no value was supplied. Code reading it must not treat null as
        /// false.
        /// </summary>
        public bool? MutualChapSettable { get; private set; }
        public bool SpkmAuthSettable { get; private set; }
        public bool SrpAuthSettable { get; private set; }
        public bool? TargetChapSettable { get; private set; }
        public bool? TargetMutualChapSettable { get; private set; }
    }
}
