/*
 * Builds the client-side objects for a host's storage hardware from the host storage system's
 * device information: bus adapters, SCSI LUNs, disks and partitions. It also changes iSCSI CHAP
 * settings, lists datastores and moves files over HTTP. Adapter and LUN queries first have the
 * storage system view load the property paths they read, then wrap each raw server object together
 * with the host id, the storage system id and the shared client. Errors from the server are turned
 * into client exceptions through the client's error service, while upload and download failures
 * become client-side VimExceptions. Downloads run as client-side tasks that poll until the web
 * client reports completion.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    #region Namespaces

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using System.Security;

    using EvteTo.Vim;
    using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
    using EvteTo.VimAutomation.Sdk.Types.V1;
    using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
    using EvteTo.VimAutomation.ViCore.Impl.Resources;
    using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage;
    using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
    using EvteTo.VimAutomation.ViCore.Interop.V1;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Storage;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
    using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage;
    using EvteTo.VimAutomation.ViCore.Types.V1.Host.Storage.Scsi;
    using EvteTo.VimAutomation.Sdk.Interop.V1;
    using EvteTo.VimAutomation.Sdk.Util10;
    using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
    using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
    using EvteTo.VimAutomation.ViCore.Util10;
    using EvteTo.VimAutomation.ViCore.Util10Ps;
    
    using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
    using PsCommonUtil = EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil;
    using Task = EvteTo.VimAutomation.ViCore.Util10.Task;
    using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
    using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
    using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
    using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;
    using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;

    #endregion

    public partial class StorageServiceImpl : Interop.V1.Service.StorageService
    {
        #region HBA operations

        /// <summary>
        /// Casts the adapter to HostFibreChannelHba four times without a type check, so the caller
        /// must pass a Fibre Channel adapter or the cast throws InvalidCastException; GetVMHostHba
        /// only routes adapters that GetHbaType classed as FibreChannel here.
        /// </summary>
        private HbaImpl InitFibreChannelHba(string hostId, string storageSystemId, HostHostBusAdapter busAdapter)
        {
            // The port type is converted by enum name, and the LUN ids come from
            // GetScsiLunIdsForHba, which makes its own server request for this adapter key.
            HbaImpl hbaImpl = new FibreChannelHbaImpl(
                                            busAdapter.Bus,
                                            busAdapter.Device,
                                            busAdapter.Driver,
                                            busAdapter.Key,
                                            busAdapter.Model,
                                            busAdapter.Pci,
                                            busAdapter.Status,
                                            HbaType.FibreChannel,
                                            hostId,
                                            storageSystemId,
                                            ((HostFibreChannelHba)busAdapter).NodeWorldWideName,
                                            CommonUtil.ConvertEnumNameBased<FibreChannelPortType>(((HostFibreChannelHba)busAdapter).PortType),
                                            ((HostFibreChannelHba)busAdapter).PortWorldWideName,
                                            ((HostFibreChannelHba)busAdapter).Speed,
                                            GetScsiLunIdsForHba(busAdapter.Key, hostId, storageSystemId),
                                            this._client,
                                            (HostFibreChannelHba)busAdapter);
            // The raw adapter is handed to the wrapper as its last argument, next to the values
            // copied from it.
            return hbaImpl;
        }

        /// <summary>
        /// Expects an iSCSI adapter whose AuthenticationCapabilities is set, since capabilities is
        /// dereferenced with no null check; AuthenticationProperties, in contrast, may be null and
        /// then yields null converted properties.
        /// </summary>
        private HbaImpl InitIScsiHba(string hostId, string storageSystemId, HostHostBusAdapter busAdapter)
        {
            // Each settable flag is copied one-to-one into the capability wrapper, in the order
            // the constructor takes them.
            HostInternetScsiHbaAuthenticationCapabilities capabilities = ((HostInternetScsiHba)busAdapter).AuthenticationCapabilities;
            IScsiHbaAuthenticationCapabilityImpl iScsiHbaAuthCapability = new IScsiHbaAuthenticationCapabilityImpl(
                            capabilities.ChapAuthSettable,
                            capabilities.Krb5AuthSettable,
                            capabilities.MutualChapSettable,
                            capabilities.SpkmAuthSettable,
                            capabilities.SrpAuthSettable,
                            capabilities.TargetChapSettable,
                            capabilities.TargetMutualChapSettable);
            
            // Converted properties carry a ChapType in place of the server's string and an
            // empty-to-null normalisation of the CHAP names.
            IScsiHbaAuthenticationPropertiesImpl iScsiHbaAuthProperties =
                InitIScsiHbaAuthenticationProperties(((HostInternetScsiHba)busAdapter).AuthenticationProperties);
            
            // The raw AuthenticationProperties object is also passed, unconverted, in addition to
            // the converted iScsiHbaAuthProperties.
            HbaImpl hbaImpl = new IScsiHbaImpl(
                        busAdapter.Bus,
                        busAdapter.Device,
                        busAdapter.Driver,
                        busAdapter.Key,
                        busAdapter.Model,
                        busAdapter.Pci,
                        busAdapter.Status,
                        HbaType.IScsi,
                        hostId,
                        storageSystemId,
                        iScsiHbaAuthCapability,
                        iScsiHbaAuthProperties,
                        ((HostInternetScsiHba)busAdapter).CurrentSpeedMb,
                        ((HostInternetScsiHba)busAdapter).IScsiAlias,
                        ((HostInternetScsiHba)busAdapter).IScsiName,
                        ((HostInternetScsiHba)busAdapter).IsSoftwareBased,
                        ((HostInternetScsiHba)busAdapter).MaxSpeedMb,
                        GetScsiLunIdsForHba(busAdapter.Key, hostId, storageSystemId),
                        this._client,
                        ((HostInternetScsiHba)busAdapter).AuthenticationProperties,
                        (HostInternetScsiHba)busAdapter);
            // Like the Fibre Channel path, this builds the LUN id list with a separate refresh of
            // the storage system view.
            return hbaImpl;
        }

        /// <summary>
        /// Returns null when authProperties is null; otherwise returns a new wrapper whose CHAP
        /// type is never null, because of the fallback below.
        /// </summary>
        private static IScsiHbaAuthenticationPropertiesImpl InitIScsiHbaAuthenticationProperties(HostInternetScsiHbaAuthenticationProperties authProperties)
        {
            IScsiHbaAuthenticationPropertiesImpl iScsiHbaAuthProps = null;
            if (authProperties != null)
            {
                // Example: "chapPreferred" gives Preferred; a null, empty or unrecognised string
                // gives null, and then ChapAuthEnabled true gives Required and false gives
                // Prohibited.
                var chapType = ConvertChapAuthenticationType(authProperties.ChapAuthenticationType) ??
                               // for backward compatibility, determine the ChapType by the value of the
                               // ChapAuthenticationEnabled property, when no ChapAuthenticationType is specified
                               (authProperties.ChapAuthEnabled ? ChapType.Required : ChapType.Prohibited);
                bool? chapInherited = authProperties.ChapInherited;
                // Empty names are stored as null, so callers see one value for "no name" whether
                // the server sent null or "".
                string chapName = string.IsNullOrEmpty(authProperties.ChapName) ? null : authProperties.ChapName;
                // Stays null unless the server sent a mutual CHAP type; it is a separate local
                // from mutualChapInherited below, and both are passed to the constructor.
                bool? mutualChapinherited = null;
                if (authProperties.MutualChapAuthenticationType != null)
                {
                    var mutualChapType = ConvertChapAuthenticationType(authProperties.MutualChapAuthenticationType);
                    // Any converted value other than Prohibited gives true, including null from an
                    // unrecognised string, because null != Prohibited; "chapProhibited" gives
                    // false.
                    mutualChapinherited = (mutualChapType != ChapType.Prohibited);
                }
                bool? mutualChapInherited = authProperties.MutualChapInherited;
                string mutualChapName = string.IsNullOrEmpty(authProperties.MutualChapName) ? null : authProperties.MutualChapName;

                iScsiHbaAuthProps = new IScsiHbaAuthenticationPropertiesImpl(
                                                        chapType,
                                                        chapInherited,
                                                        chapName,
                                                        mutualChapinherited,
                                                        mutualChapInherited,
                                                        mutualChapName);            
            }

            return iScsiHbaAuthProps;
        }

        /// <summary>
        /// Classifies a raw adapter by its runtime type; the first matching branch wins, and an
        /// adapter of none of the four types is reported as Block, the initial value.
        /// </summary>
        private static HbaType GetHbaType(HostHostBusAdapter busAdapter)
        {
            HbaType hbaType = HbaType.Block;

            if (busAdapter is HostBlockHba)
            {
                hbaType = HbaType.Block;
            }
            else if (busAdapter is HostFibreChannelHba)
            {
                hbaType = HbaType.FibreChannel;
            }
            else if (busAdapter is HostInternetScsiHba)
            {
                hbaType = HbaType.IScsi;
            }
            else if (busAdapter is HostParallelScsiHba)
            {
                hbaType = HbaType.ParallelScsi;
            }
            return hbaType;
        }

        /// <summary>
        /// Maps the four server strings to ChapType; the comparison is exact and case-sensitive,
        /// and null, empty or any other string returns null so callers can supply a fallback with
        /// ??.
        /// </summary>
        private static ChapType? ConvertChapAuthenticationType(string apiType)
        {            
            ChapType? chapType = null;

            if (!string.IsNullOrEmpty(apiType))
            {
                switch (apiType)
                {
                    case "chapProhibited":
                        chapType = ChapType.Prohibited;
                        break;
                    case "chapDiscouraged":
                        chapType = ChapType.Discouraged;
                        break;
                    case "chapPreferred":
                        chapType = ChapType.Preferred;
                        break;
                    case "chapRequired":
                        chapType = ChapType.Required;
                        break;
                }
            }

            return chapType;
        }
        /// <summary>
        /// Inverse of the overload above for the same four values; a null chapType returns null,
        /// which lets SetVMHostHba keep the existing server value.
        /// </summary>
        private static string ConvertChapAuthenticationType(ChapType? chapType)
        {            
            string chapApiType = null;

            if (chapType != null)
            {
                switch (chapType.Value)
                {
                    case ChapType.Prohibited:
                        chapApiType = "chapProhibited";
                        break;
                    case ChapType.Discouraged:
                        chapApiType = "chapDiscouraged";
                        break;
                    case ChapType.Preferred:
                        chapApiType = "chapPreferred";
                        break;
                    case ChapType.Required:
                        chapApiType = "chapRequired";
                        break;
                }
            }

            return chapApiType;
        }

        /// <summary>
        /// Returns the ids of the SCSI LUNs reachable through adapter hbaKey, in two passes:
        /// collect LUN keys from that adapter's topology, then turn each matching ScsiLun into an
        /// id built from the host's distinguished name and the LUN's canonical name. Returns an
        /// empty array when any level of the topology is missing.
        /// </summary>
        private string[] GetScsiLunIdsForHba(string hbaKey, string hostId, string storageSystemId)
        {
            List<string> hbaLunIds = new List<string>();

            // The storage system is looked up and refreshed on every call, so listing N adapters
            // costs N lookups and refreshes.
            var storageSystem = GetHostStorageSystem(storageSystemId);

            // In API higher or equal 5.5 data are not retrieved immediately.
            try
            {
                // Both property paths read below are requested, and any failure is rethrown as a
                // converted server exception under this method's message key.
                storageSystem.UpdateViewData(new string[] {"storageDeviceInfo.scsiLun", "storageDeviceInfo.scsiTopology.adapter"});
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_GetScsiLunIdsForHba", e);
            }

            var storageDeviceInfo = storageSystem.StorageDeviceInfo;
            if (storageDeviceInfo != null &&
                storageDeviceInfo.ScsiTopology != null && storageDeviceInfo.ScsiTopology.Adapter != null)
            {
                var hbaLunKeys = new List<string>();
                foreach (var adapter in storageDeviceInfo.ScsiTopology.Adapter)
                {
                    // Only the first topology entry whose adapter key equals hbaKey is used; the
                    // break statements below leave the loop after it.
                    if (adapter.Adapter == hbaKey) // find the adapter matching the provided hbaKey, if any
                    {
                        if (adapter.Target == null)
                        {
                            // An adapter with no targets has no LUNs, so the search stops and the
                            // result stays empty.
                            break;
                        }
                        // Get the keys of all ScsiLuns on the found adapter from its topology
                        foreach (var target in adapter.Target)
                        {
                            if (target.Lun != null)
                            {
                                foreach (var lun in target.Lun)
                                {
                                    // The same LUN key can be added more than once if several
                                    // targets list it; the second pass still adds each ScsiLun at
                                    // most once, since it walks the LUN list rather than the keys.
                                    hbaLunKeys.Add(lun.ScsiLun);
                                }
                            }
                        }
                        break;
                    }
                }

                // Output order follows storageDeviceInfo.ScsiLun, not the topology; List.Contains
                // makes this a linear scan per LUN.
                if (hbaLunKeys.Count > 0 && storageDeviceInfo.ScsiLun != null)
                {
                    // Keys in the topology are the ids of the corresponding SCSI LUNs
                    foreach (var lun in storageDeviceInfo.ScsiLun)
                    {
                        if (hbaLunKeys.Contains(lun.Key))
                        {
                            // Found lun matching the key - retrieve its canonical name and construct the uid/id
                            hbaLunIds.Add(ScsiLunImpl.GenerateScsiUid(
                                                DistinguishedName.AppendRdn(_client.ConnectionId, "VMHost", hostId),
                                                lun.CanonicalName));
                        }
                    }
                }
            }

            // Example: topology keys {"k1","k2"} and ScsiLun entries k2, k3, k1 give two ids, for
            // k2 then k1.
            return hbaLunIds.ToArray();
        }

        /// <summary>
        /// The host bus adapters of the host, only those of the given type when one is given.
        /// </summary>
        public HbaImpl[] GetVMHostHba(EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VMHostInterop host, HbaType? type)
        {
            // The storage system id is derived once from its managed object reference and reused
            // for every adapter wrapper.
            var storageSystem = GetHostStorageSystemByHostId(host.Id);
            var storageSystemId = InteropHelper.ConvertToStringId(storageSystem.MoRef);
            // Only the adapter list is loaded here; LUN data is loaded per adapter inside
            // GetScsiLunIdsForHba.
            storageSystem.UpdateViewData("storageDeviceInfo.hostBusAdapter");
            var result = new List<HbaImpl>();
            // A missing StorageDeviceInfo or adapter list is treated as no adapters, so the result
            // is an empty array rather than an exception.
            foreach (var busAdapter in storageSystem.StorageDeviceInfo?.HostBusAdapter ?? new HostHostBusAdapter[0])
            {
                var hbaType = GetHbaType(busAdapter);
                // A null type keeps every adapter; otherwise adapters whose classified type
                // differs are skipped before any LUN lookup is made.
                if (type != null && type != hbaType)
                {
                    continue;
                }
                // Fibre Channel and iSCSI adapters get their specialised wrappers; Block,
                // ParallelScsi and unrecognised adapters get a plain HbaImpl with the classified
                // type.
                result.Add(hbaType == HbaType.FibreChannel ? InitFibreChannelHba(host.Id, storageSystemId, busAdapter)
                    : hbaType == HbaType.IScsi ? InitIScsiHba(host.Id, storageSystemId, busAdapter)
                    : new HbaImpl(busAdapter.Bus, busAdapter.Device, busAdapter.Driver, busAdapter.Key, busAdapter.Model, busAdapter.Pci, busAdapter.Status,
                        hbaType, host.Id, storageSystemId, GetScsiLunIdsForHba(busAdapter.Key, host.Id, storageSystemId), _client, busAdapter));
            }
            return result.ToArray();
        }

        /// <summary>
        /// The SCSI LUNs of the host.
        /// </summary>
        public ScsiLunImpl[] GetScsiLun(EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VMHostInterop host)
        {
            var storageSystem = GetHostStorageSystemByHostId(host.Id);
            // Only the LUN list is loaded; a null device info or LUN list yields an empty array.
            storageSystem.UpdateViewData("storageDeviceInfo.scsiLun");
            var result = new List<ScsiLunImpl>();
            foreach (var lun in storageSystem.StorageDeviceInfo?.ScsiLun ?? new EvteTo.Vim.ScsiLun[0])
            {
                // Each LUN is wrapped with the host id and the storage system id, converted from
                // the managed object reference on each iteration.
                result.Add(new ScsiLunImpl(host.Id, InteropHelper.ConvertToStringId(storageSystem.MoRef), lun, _client));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Sets the CHAP authentication of the iSCSI adapter (name and secret only when given) and
        /// returns the adapter as the server then reports it.
        /// </summary>
        public HbaImpl SetVMHostHba(IScsiHbaImpl hba, ChapType? chapType, string chapName, string chapPassword)
        {
            // Starts from the adapter's existing properties when present, so fields not touched
            // below keep their current server values; otherwise a new, empty properties object is
            // sent.
            var properties = hba.AuthenticationPropertiesData ?? new HostInternetScsiHbaAuthenticationProperties();
            // A null chapType leaves the current type unchanged; a given one overwrites it with
            // the server string from the inverse converter.
            properties.ChapAuthenticationType = ConvertChapAuthenticationType(chapType) ?? properties.ChapAuthenticationType;
            // The enabled flag is derived from the type: only "chapProhibited" turns it off, so a
            // null type, for example on a fresh properties object with no chapType given, sets it
            // to true.
            properties.ChapAuthEnabled = properties.ChapAuthenticationType != "chapProhibited";
            // Null name or password keeps the existing value, so the name and secret can each be
            // changed alone.
            properties.ChapName = chapName ?? properties.ChapName;
            properties.ChapSecret = chapPassword ?? properties.ChapSecret;
            try
            {
                // The update is addressed by the adapter's device name on the storage system
                // recorded in the wrapper.
                GetHostStorageSystem(hba.HostStorageSystemId).UpdateInternetScsiAuthenticationProperties(hba.Device, properties);
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_SetVMHostHba_ViError", e);
            }
            // Re-reads the host's iSCSI adapters and returns the one with the same Key, so the
            // caller sees server state after the update; Array.Find returns null if no adapter
            // matches.
            return Array.Find(GetVMHostHba(_client.MoService.GetMoById<EvteTo.VimAutomation.ViCore.Interop.V1.Inventory.VMHostInterop>(hba.VMHostId), HbaType.IScsi), h => h.Key == hba.Key);
        }
        #endregion

        #region Disk methods

        /// <summary>
        /// Returns zero or one disk: the partition info whose device name exactly matches the LUN's
        /// console device name, compared with InvariantCulture.
        /// </summary>
        public VMHostDiskInterop[] GetVMHostDisk(ScsiLunInterop scsiLun)
        {
            var list = new List<VMHostDiskInterop>();
            var storageSystem = GetHostStorageSystem(((ScsiLunImpl)scsiLun).HostStorageSystemId);
            try
            {
                HostDiskPartitionInfo[] diskPartitionInfoArr =
                    storageSystem.RetrieveDiskPartitionInfo(new[] {scsiLun.ConsoleDeviceName});
                HostDiskPartitionInfo def = null;
                if (diskPartitionInfoArr != null)
                {
                    // Array.Find returns the first match only.
                    def = Array.Find<HostDiskPartitionInfo>(diskPartitionInfoArr,
                                                            (partitionInfo) =>
                                                            partitionInfo.DeviceName.Equals(scsiLun.ConsoleDeviceName,
                                                                                            StringComparison.InvariantCulture));
                }
                if (def != null)
                {
                    // Geometry comes from the CHS spec; a null TotalSectors is stored as 0.
                    // Exceptions from the wrapper constructor are also caught and converted below.
                    list.Add(new VMHostDiskImpl(
                                 def.DeviceName,
                                 def.Spec.Chs.Cylinder,
                                 def.Spec.Chs.Head,
                                 def.Spec.Chs.Sector,
                                 def.Spec.TotalSectors ?? 0,
                                 scsiLun.Id,
                                 scsiLun.Uid,
                                 scsiLun.VMHost.Uid,
                                 scsiLun,
                                 _client,
                                 def));
                }
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_GetVMHostDisk", e);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Reads the first partition info returned for the disk's device name and wraps each
        /// partition attribute entry; no info or no partitions yield an empty array.
        /// </summary>
        public VMHostDiskPartitionInterop[] GetVMHostDiskPartition(VMHostDiskInterop vmHostDisk)
        {
            var list = new List<VMHostDiskPartitionInterop>();
            try
            {
                // The storage system is found from the disk's host id, so the same device name on
                // another host is not consulted.
                var storageSystem = GetHostStorageSystemByHostId(vmHostDisk.VMHost.Id);
                HostDiskPartitionInfo[] diskPartitionInfoArr =
                    storageSystem.RetrieveDiskPartitionInfo(new[] { vmHostDisk.DeviceName });
                if (diskPartitionInfoArr != null && diskPartitionInfoArr.Length > 0)
                {
                    // Only index 0 is used, and its device name is not compared with the requested
                    // one.
                    HostDiskPartitionInfo def = diskPartitionInfoArr[0];
                    if (def.Spec.Partition != null)
                    {
                        foreach (HostDiskPartitionAttributes attributes in def.Spec.Partition)
                        {
                            // Each wrapper records the parent disk's id and uid, the disk object
                            // and the raw attributes it was built from.
                            list.Add(new VMHostDiskPartitionImpl(
                                         attributes.Partition,
                                         attributes.Attributes,
                                         attributes.Logical,
                                         attributes.StartSector,
                                         attributes.EndSector,
                                         attributes.Type,
                                         vmHostDisk.Id,
                                         vmHostDisk.Uid,
                                         vmHostDisk,
                                         _client,
                                         attributes));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_GetVMHostDiskPartition", e);
            }
           
            return list.ToArray();
        }
        #endregion

        #region Datastore methods 
        
        /// <summary>
        /// Static, so one dictionary is shared by every instance of the class in the process.
        /// </summary>
        private static readonly Dictionary<string, DatastoreType> datastoreTypeCache = new Dictionary<string,DatastoreType>();

        /// <summary>
        /// An iterator method: nothing below runs, including the server calls, until the caller
        /// enumerates the result. Builds a datastore stream from either the given container objects
        /// or all datacenters, then applies name and id filters and an optional refresh, in that
        /// order.
        /// </summary>
        internal IEnumerable<DatastoreInterop> GetDatastoreList(IList<VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, bool refresh)
        {
            if (objectList == null) objectList = new List<VIObjectCoreInterop>();
            // Per-call map passed into the helper methods so each datastore object can be shared
            // while this stream is built.
            Dictionary<string, DatastoreInterop> datastoreCache = new Dictionary<string,DatastoreInterop>();

            // Fetched on every call, even when objectList is non-empty, because GetDatastore also
            // takes it.
            Dictionary<string, VIObjectInterop> containerCache = _client.DatastoreService.GetDatacenterDatastoreList();

            IEnumerable<DatastoreInterop> datastoreStream = null;
            if (objectList.Count == 0)
            {
                Dictionary<string, string> idTypeDict = null;
                bool valueTypeCollectionsOnly = MoServiceImpl.CanRetriveByFullIds(idList);

                // Instead of accessing the server, try getting the ids from cache where possible
                if (valueTypeCollectionsOnly)
                {
                    idTypeDict = new Dictionary<string, string>(idList.Length);
                    foreach (string id in idList)
                    {
                        idTypeDict[id] = InteropHelper.ConvertToMoRef(id).Type;
                    }
                }

                // The dictionary passed on maps every datacenter id in containerCache to the
                // datacenter type name, so datastores are gathered from all known datacenters.
                idTypeDict = new Dictionary<string, string>();
                foreach (var container in containerCache.Values)
                {
                    idTypeDict[container.Id] = DatacenterImpl.ClassInfo.TypeName;
                }

                datastoreStream = GetDatastoreList(idTypeDict,containerCache, datastoreCache);
            } 
            else
            {
                datastoreStream = GetDatastore(objectList, datastoreCache, containerCache);
            }
            
            if (nameList != null)
            {
                // Name filtering applies only when nameList is non-null; an empty list is still
                // passed to the filter.
                datastoreStream = PsCommonUtil.FilterStream(datastoreStream,"Name", nameList,true);
            }

            if (!CommonUtil.IsEmpty(idList))
            {
                // Id filtering is skipped for a null or empty idList.
                datastoreStream = PsCommonUtil.FilterStream(datastoreStream, "Id", idList, false);
            }

            // Refresh the Datastores if required.
            if (refresh)
            {
                // Refresh wraps the already filtered stream and also receives objectList and
                // nameList.
                datastoreStream = RefreshDatastoreStream(datastoreStream, objectList, nameList);
            }

            foreach (var datastore in datastoreStream)
            {
                // Each datastore is added to the client's object cache at the moment it is
                // yielded, so a caller that stops early caches only what it consumed.
                _client.MoCacheService.AddToCache(datastore.Id, datastore);
                yield return datastore;
            }
        }
        #endregion

        #region Upload and Download operations
        
        /// <summary>
        /// Uploads with username and password credentials; the handler, if any, is attached before
        /// the upload starts so early progress is reported.
        /// </summary>
        public void UploadFile(string sourcePath, string destinationPath, string username, SecureString password, ProgressChangedEventHandler progressChangedHandler)
        {
            HttpUploadHelper helper = new HttpUploadHelper();
            if (progressChangedHandler != null)
            {
                helper.UploadProgressChanged += progressChangedHandler;
            }
            
            try
            {
                // An invalid destination URI throws inside the try as well, so it is reported with
                // the same upload-failed message.
                helper.UploadFile(new Uri(destinationPath), sourcePath, username, password);
            }
            catch (Exception exception)
            {
                // Wraps any failure as a client-side VimException whose message uses the
                // connection id, the source path and the original message.
                throw ExceptionHelper.CreateClientSideException(
                                                            "Client20_StorageServiceImpl_UploadFile_UploadFailed",
                                                            ErrorCategory.NotSpecified,
                                                            null,
                                                            exception,
                                                            typeof(VimException),
                                                            ResourceHelper.ResourceService,
                                                            this._client.ConnectionId,
                                                            sourcePath,
                                                            exception.Message);
            }
        }

        /// <summary>
        /// Same as the credential overload except that it authenticates with an existing session
        /// cookie.
        /// </summary>
        internal void UploadFile(string sourcePath, string destinationPath, string sessionCookie, ProgressChangedEventHandler progressChangedHandler)
        {
            HttpUploadHelper helper = new HttpUploadHelper();
            if (progressChangedHandler != null)
            {
                helper.UploadProgressChanged += progressChangedHandler;
            }

            try
            {
                helper.UploadFile(new Uri(destinationPath), sourcePath, sessionCookie);
            }
            catch (Exception exception)
            {
                throw ExceptionHelper.CreateClientSideException(
                                                            "Client20_StorageServiceImpl_UploadFile_UploadFailed",
                                                            ErrorCategory.NotSpecified,
                                                            null,
                                                            exception,
                                                            typeof(VimException),
                                                            ResourceHelper.ResourceService,
                                                            this._client.ConnectionId,
                                                            sourcePath,
                                                            exception.Message);
            }
        }

        internal TaskInterop DownloadFile(string sourcePath,
                                           string destinationPath,
                                           string username,
                                           SecureString password,
                                           DownloadProgressChangedEventHandler progressChangedHandler,
                                           AsyncCompletedEventHandler completedEventHandler)
        {
            // Both public overloads differ only in how the WebClient is authenticated; the task
            // logic lives in the private overload.
            return DownloadFile(WebClientEx.CreateClientWithCredentialAuth(username, password), sourcePath, destinationPath, progressChangedHandler, completedEventHandler);
        }

        internal TaskInterop DownloadFile(string sourcePath,
                                           string destinationPath,
                                           string sessionCookie,
                                           DownloadProgressChangedEventHandler progressChangedHandler,
                                           AsyncCompletedEventHandler completedEventHandler)
        {
            return DownloadFile(WebClientEx.CreateClientWithSessionReuse(sessionCookie), sourcePath, destinationPath, progressChangedHandler, completedEventHandler);
        }

        private TaskInterop DownloadFile(WebClient webClient,
                                           string sourcePath,
                                           string destinationPath,
                                           DownloadProgressChangedEventHandler progressChangedHandler,
                                           AsyncCompletedEventHandler completedEventHandler)
        {
            // Long paths keep only their last 90 characters: a 120-character path becomes "..."
            // plus its final 90 characters, 93 in all.
            string sourcePathMsg = sourcePath.Length > 90 ? "..." + sourcePath.Substring(sourcePath.Length - 90) : sourcePath;
            string taskDescription = string.Format(Strings.Client20_StorageServiceImpl_DownloadFile_TaskDescription, sourcePathMsg);

            // The delegate runs as a client-side task, and its return value, destinationPath,
            // becomes the task result.
            return Task.ClientSideTaskImpl.Run(taskDescription, null,
            delegate(ClientSideTask task, object taskResult)
            {
                bool operationCompleted = false;
                Exception operationError = null;

                // Registered before the caller's handlers, so these captured flags are set first
                // when the download finishes, reporting completion and any error to the polling
                // loop.
                webClient.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs e)
                {
                    operationCompleted = true;
                    operationError = e.Error;
                };

                // Server progress percentages are mirrored into the task's percent complete.
                webClient.DownloadProgressChanged += (sender, args) => ((Task.ClientSideTaskImpl)task).SetPercentComplete(args.ProgressPercentage);
                if (progressChangedHandler != null)
                {
                    webClient.DownloadProgressChanged += progressChangedHandler;
                }

                if (completedEventHandler != null)
                {
                    webClient.DownloadFileCompleted += completedEventHandler;
                }
                
                try
                {
                    webClient.DownloadFileAsync(new Uri(sourcePath), destinationPath);
                }
                catch (Exception exception)
                {
                    // A synchronous failure to start is recorded so the polling loop is skipped
                    // and the error path below reports it.
                    operationError = exception;
                }
                if (operationError == null)
                {
                    // Polls once a second; the loop ends only when the completed event fires, so a
                    // download that never raises it keeps the task waiting.
                    while (!operationCompleted)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // Check for errors
                if (operationError != null)
                {
                    // For a WebException with an inner exception, the inner message is reported,
                    // since it usually names the underlying cause; otherwise the error's own
                    // message is used.
                    string operationDetails = (operationError is WebException && operationError.InnerException != null)
                                                  ? operationError.InnerException.Message
                                                  : operationError.Message;
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_StorageServiceImpl_DownloadFile_DownloadFailed",
                        ErrorCategory.NotSpecified,
                        null,
                        operationError,
                        typeof(VimException),
                        ResourceHelper.ResourceService,
                        this._client.ConnectionId,
                        sourcePath,
                        operationDetails);
                }

                return destinationPath;
            });
        }

        #endregion
    }
}
