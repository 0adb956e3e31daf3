using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage.Scsi;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using ScsiLun = EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage.Scsi.ScsiLun;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage
{
    /// <summary>
    /// Disk that is attached to a VMHost.
    /// </summary>
    public class VMHostDiskImpl : VersionedObjectImpl,
                          VMHostDiskInterop
    {
        #region Public properties

        /// <summary>
        /// Id of the VMHostDisk.
        /// </summary>
        public string Id { get { return _id; } }

        /// <summary>
        /// Device name of the VMHostDisk.
        /// </summary>
        public string DeviceName { get { return _deviceName; } }

        /// <summary>
        /// Cylinders of the VMHostDisk.
        /// </summary>
        public long Cylinders { get { return _cylinders; } }

        /// <summary>
        /// Heads of the VMHostDisk.
        /// </summary>
        public int Heads { get { return _heads; } }

        /// <summary>
        /// Sectors of the VMHostDisk.
        /// </summary>
        public int Sectors { get { return _sectors; } }

        /// <summary>
        /// Total sectors of the VMHostDisk.
        /// </summary>
        public long TotalSectors { get { return _totalSectors; } }

        /// <summary>
        /// Client instance of the VIObjectInterop.
        /// </summary>
        VIAutomation VIObjectCoreInterop.Client {
            // The client is looked up by connection id on every access instead of being held, so
            // this returns whatever client is registered for that connection at the time of the
            // call.
            get { return ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId); }
        }

        /// <summary>
        /// Associated VMHost.
        /// </summary>
        public VMHost VMHost { get { return _vmHost; } }

        /// <summary>
        /// Associated ScsiLun.
        /// </summary>
        public ScsiLun ScsiLun { get { return _scsiLun; } }

        /// <summary>
        /// Universal id of the VMHostDisk.
        /// </summary>
        public string Uid { get { return _uid; } }

        #endregion

        #region Private fields

        private readonly string _id;
        private readonly string _deviceName;
        private readonly long _cylinders;
        private readonly int _heads;
        private readonly int _sectors;
        private readonly long _totalSectors;
        private readonly string _connectionId;
        private readonly string _uid;
        private readonly VMHost _vmHost;
        private readonly ScsiLun _scsiLun;
        private readonly HostDiskPartitionInfo _extensionData;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the VMHostDisk class.
        /// </summary>
        /// <param name="deviceName">Device name of the VMHostDisk</param>
        /// <param name="cylinders">Cylinders of the VMHostDisk</param>
        /// <param name="heads">Heads of the VMHostDisk</param>
        /// <param name="sectors">Sectors of the VMHostDisk</param>
        /// <param name="totalSectors">Total sectors of the VMHostDisk</param>
        /// <param name="scsiLunId">Id of the ScsiLun</param>
        /// <param name="scsiLunUid">Uid of the ScsiLun</param>
        /// <param name="vmHostUid">Uid of the associated VMHost</param>
        /// <param name="scsiLun">Associated ScsiLun</param>
        /// <param name="client">Client instance</param>
        /// <param name="extensionData">ExtensionData associated with this instance</param>
        internal VMHostDiskImpl(string deviceName, long cylinders, int heads,
                                int sectors, long totalSectors, string scsiLunId,
                                string scsiLunUid, string vmHostUid, ScsiLun scsiLun,
                                VIAutomation client, HostDiskPartitionInfo extensionData)
        {
            _deviceName = deviceName;
            _cylinders = cylinders;
            _heads = heads;
            _sectors = sectors;
            _totalSectors = totalSectors;
            // The host is created lazily from its uid, so no server call is made until VMHost is
            // used.
            _vmHost = MoServiceImpl.CreateSmartLazyMo<VMHostInterop>(vmHostUid);
            _scsiLun = scsiLun;
            // Only the connection id is kept; the client argument must not be null, since its
            // ConnectionId is read here.
            _connectionId = client.ConnectionId;
            // The uid nests under the ScsiLun uid, so two disks with the same device name on
            // different LUNs still get distinct uids.
            _uid = GenerateVMHostDiskUid(scsiLunUid, deviceName);
            // The id joins the LUN id and device name with a slash, for example "lun1/vmhba0" for
            // LUN id "lun1" and device "vmhba0".
            _id = scsiLunId + '/' + deviceName;
            _extensionData = extensionData;
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return DeviceName;
        }

        internal static string GenerateVMHostDiskUid(string parentUid, string deviceName)
        {
            return DistinguishedName.AppendRdn(parentUid, "VMHostDisk", deviceName);
        }
        #endregion

        #region ExtensionData

        public object ExtensionData
        {
            get { return _extensionData; }
        }

        /// <summary>
        /// Disk data is fixed at construction and never refreshed, so locking and unlocking updates
        /// have nothing to do.
        /// </summary>
        void ExtensionData.LockUpdates()
        {
        }

        void ExtensionData.UnlockUpdates()
        {
        }

        #endregion
    }
}
