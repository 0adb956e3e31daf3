using System;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage
{
    /// <summary>
    /// Disk partition that is attached to a VMHost.
    /// </summary>
    public class VMHostDiskPartitionImpl : VersionedObjectImpl,
                          VMHostDiskPartitionInterop
    {
        #region Public properties

        /// <summary>
        /// Id of the VMHostDiskPartition.
        /// </summary>
        public string Id { get { return _id; } }

        /// <summary>
        /// Partition number of the VMHostDiskPartition.
        /// </summary>
        public int PartitionNumber { get { return _partitionNumber; } }

        /// <summary>
        /// Attributes of the VMHostDiskPartition.
        /// </summary>
        public SByte Attributes { get { return _attributes; } }

        /// <summary>
        /// Whether the is a logical VMHostDiskPartition
        /// </summary>
        public bool Logical { get { return _logical; } }

        /// <summary>
        /// Start sector of the VMHostDiskPartition.
        /// </summary>
        public long StartSector { get { return _startSector; } }

        /// <summary>
        /// End sector of the VMHostDiskPartition.
        /// </summary>
        public long EndSector { get { return _endSector; } }

        /// <summary>
        /// Type of the VMHostDiskPartition.
        /// </summary>
        public VMHostDiskPartitionType Type { get { return _type; } }

        /// <summary>
        /// Associated VMHostDisk.
        /// </summary>
        public VMHostDisk VMHostDisk { get { return _vmHostDisk; } }

        /// <summary>
        /// Client instance of the VIObjectInterop.
        /// </summary>
        VIAutomation VIObjectCoreInterop.Client {
            get { return ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId); }
        }

        /// <summary>
        /// Universal id of the VMHostDiskPartition.
        /// </summary>
        public string Uid { get { return _uid; } }

        #endregion

        #region Private fields

        private readonly string _id;
        private readonly int _partitionNumber;
        private readonly SByte _attributes;
        private readonly bool _logical;
        private readonly long _startSector;
        private readonly long _endSector;
        private readonly VMHostDiskPartitionType _type;
        private readonly string _connectionId;
        private readonly string _uid;
        private VMHostDisk _vmHostDisk;
        private readonly HostDiskPartitionAttributes _extensionData;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the VMHostDiskPartition class.
        /// </summary>
        /// <param name="partitionNumber">Partition number of the VMHostDiskPartition</param>
        /// <param name="attributes">Attributes of the VMHostDiskPartition</param>
        /// <param name="logical">Logical of the VMHostDiskPartition</param>
        /// <param name="startSector">StartSector of the VMHostDiskPartition</param>
        /// <param name="endSector">EndSector of the VMHostDiskPartition</param>
        /// <param name="type">Type of the VMHostDiskPartition</param>
        /// <param name="vmHostDiskId">Id of the VMHostDisk</param>
        /// <param name="vmHostDiskUid">Uid of the VMHostDisk</param>
        /// <param name="vmHostDisk">Associated VMHostDisk</param>
        /// <param name="client">Client instance</param>
        /// <param name="extensionData">ExtensionData associated with this instance</param>
        internal VMHostDiskPartitionImpl(int partitionNumber, SByte attributes, bool logical,
                                long startSector, long endSector, String type, string vmHostDiskId,
                                string vmHostDiskUid, VMHostDisk vmHostDisk, VIAutomation client, HostDiskPartitionAttributes extensionData)
        {
            _partitionNumber = partitionNumber;
            _attributes = attributes;
            _logical = logical;
            _startSector = startSector;
            _endSector = endSector;

            // The server reports the type as a string; any value not listed here, including null,
            // maps to Unknown rather than throwing.
            switch (type) {
                case "none":
                    _type = VMHostDiskPartitionType.None;
                    break;
                case "extended":
                    _type = VMHostDiskPartitionType.Extended;
                    break;
                case "linuxNative":
                    _type = VMHostDiskPartitionType.LinuxNative;
                    break;
                case "linuxSwap":
                    _type = VMHostDiskPartitionType.LinuxSwap;
                    break;
                case "ntfs":
                    _type = VMHostDiskPartitionType.Ntfs;
                    break;
                case "vmfs":
                    _type = VMHostDiskPartitionType.Vmfs;
                    break;
                case "vmkDiagnostic":
                    _type = VMHostDiskPartitionType.VmkDiagnostic;
                    break;
                default:
                    _type = VMHostDiskPartitionType.Unknown;
                    break;
            }

            _connectionId = client.ConnectionId;
            // The local id combines partition number and sector range, for example partition 2
            // from sector 63 to 2047 gives "2:63-2047", so partitions stay distinct even if
            // numbers repeat.
            var id = String.Format("{0}:{1}-{2}", partitionNumber, startSector, endSector);
            // The uid nests under the disk uid using the same number and sector text as the id.
            _uid = GenerateScsiUid(vmHostDiskUid, id);
            // The id is the disk id, a slash, then the local id, for example
            // "lun1/vmhba0/2:63-2047".
            _id = vmHostDiskId + '/' + id;
            _vmHostDisk = vmHostDisk;
            _extensionData = extensionData;
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            // Text is number then type name, for example "2-Vmfs".
            return String.Format("{0}-{1}", PartitionNumber, Type);
        }

        internal static string GenerateScsiUid(string parentUid, string id)
        {
            return DistinguishedName.AppendRdn(parentUid, "VMHostDiskPartition", id);
        }
        #endregion


        #region ExtensionData

        public object ExtensionData
        {
            get { return _extensionData; }
        }

        /// <summary>
        /// Partition data is fixed at construction, so there is nothing to lock or unlock.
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
