using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Storage;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Types.V1;
using VMHostStorageInfo = EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.VMHostStorageInfo;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class StorageServiceImpl
   {
      /// <summary>
      /// The starting points of a datastore search (id and managed object type): the given
      /// objects, else the root folder of the server.
      /// </summary>
      private Dictionary<string, string> PrepareRootIdTypeList(ViObjectPropertyReference propertyReference, IList<VIObjectCoreInterop> objectList)
      {
         var result = new Dictionary<string, string>();
         if (objectList == null || objectList.Count == 0)
         {
            var rootFolder = _client.ConnectivityService.ViNetClient.ServiceContent.RootFolder;
            result[InteropHelper.ConvertToStringId(rootFolder)] = rootFolder.Type;
            return result;
         }
         foreach (var item in objectList.OfType<EvteTo.VimAutomation.Sdk.Types.V1.VIObject>())
         {
            result[item.Id] = InteropHelper.ConvertToMoRef(item.Id).Type;
         }
         return result;
      }

      /// <summary>
      /// The next level of the search: the datastores that the hosts, virtual machines and
      /// compute resources among the roots use; empty when the roots are datastores or containers.
      /// </summary>
      private Dictionary<string, string> RetrieveDatastoreRootFolder(Dictionary<string, string> rootIdTypeList)
      {
         var result = new Dictionary<string, string>();
         foreach (var root in rootIdTypeList.Where(r => s_datastoreUsers.Contains(r.Value)))
         {
            var refs = _client.MoService.GetMoSingleProperty(root.Key, "datastore") as ManagedObjectReference[];
            foreach (var datastore in refs ?? new ManagedObjectReference[0])
            {
               result[InteropHelper.ConvertToStringId(datastore)] = datastore.Type;
            }
         }
         return result;
      }

      private static readonly string[] s_datastoreUsers = { "HostSystem", "VirtualMachine", "ComputeResource", "ClusterComputeResource" };

      /// <summary>
      /// Maps each datastore id to its datacenter, once, for the datastores found without one.
      /// </summary>
      private void InitializeDatacenterList(ref Dictionary<string, VIObjectInterop> datacenterList, Dictionary<string, string> rootIdTypeList)
      {
         if (datacenterList == null)
         {
            datacenterList = _client.DatastoreService.GetDatacenterDatastoreList();
         }
      }

      /// <summary>
      /// Whether the value matches the field (read with field) of any filter item; an empty filter
      /// matches every value.
      /// </summary>
      private static bool GetFilterResult<T>(string value, IList<T> filterList, Func<object, string> field)
      {
         if (filterList == null || filterList.Count == 0)
         {
            return true;
         }
         return filterList.Any(item => string.Equals(field(item), value, StringComparison.OrdinalIgnoreCase));
      }

      /// <summary>
      /// The SCSI LUNs (by canonical name) of the hosts of a VMFS datastore that hold its extents,
      /// added to extents.
      /// </summary>
      private Dictionary<string, ScsiLunImpl> GetVmfsDatastoreExtent(DatastoreInterop datastore, Dictionary<string, ScsiLunImpl> extents,
         ref Dictionary<string, VMHostStorageInfo> hostStorageAccessTable, VmfsDatastoreOption vmfsDatastoreInfo)
      {
         var view = (Datastore)datastore.ExtensionData;
         var info = view.Info as VmfsDatastoreInfo;
         if (info == null || info.Vmfs == null || info.Vmfs.Extent == null || view.Host == null)
         {
            return extents;
         }
         foreach (var hostRef in view.Host)
         {
            var hostId = InteropHelper.ConvertToStringId(hostRef);
            var storageSystem = GetHostStorageSystemByHostId(hostId);
            storageSystem.UpdateViewData("storageDeviceInfo.scsiLun");
            if (storageSystem.StorageDeviceInfo == null || storageSystem.StorageDeviceInfo.ScsiLun == null)
            {
               continue;
            }
            foreach (var lun in storageSystem.StorageDeviceInfo.ScsiLun)
            {
               if (!extents.ContainsKey(lun.CanonicalName) && info.Vmfs.Extent.Any(e => e.DiskName == lun.CanonicalName))
               {
                  extents[lun.CanonicalName] = new ScsiLunImpl(hostId, InteropHelper.ConvertToStringId(storageSystem.MoRef), lun, _client);
               }
            }
         }
         return extents;
      }

      /// <summary>
      /// True when the virtual machine (or template) uses a datastore of the datastore cluster.
      /// </summary>
      internal static bool MatchVM(StoragePod pod, string vmId)
      {
         var vm = new VirtualMachine(pod.Client, InteropHelper.ConvertToMoRef(vmId));
         vm.UpdateViewData("Datastore");
         var podDatastores = (pod.ChildEntity ?? new ManagedObjectReference[0]).Select(InteropHelper.ConvertToStringId);
         return (vm.Datastore ?? new ManagedObjectReference[0]).Select(InteropHelper.ConvertToStringId).Intersect(podDatastores).Any();
      }

      /// <summary>
      /// A datastore name as the server keeps it: '%', '/' and '\' are escaped.
      /// </summary>
      internal static string EncodeDatastoreName(string name)
      {
         return MoServiceImpl.EncodeViName(name);
      }

      /// <summary>
      /// The storage DRS automation level of a datastore cluster configuration.
      /// </summary>
      internal static EvteTo.VimAutomation.ViCore.Types.V1.Cluster.DrsAutomationLevel GetSdrsAutomationLevel(StorageDrsPodConfigInfo podConfig)
      {
         if (!podConfig.Enabled)
         {
            return EvteTo.VimAutomation.ViCore.Types.V1.Cluster.DrsAutomationLevel.Disabled;
         }
         return podConfig.DefaultVmBehavior == "automated"
            ? EvteTo.VimAutomation.ViCore.Types.V1.Cluster.DrsAutomationLevel.FullyAutomated
            : EvteTo.VimAutomation.ViCore.Types.V1.Cluster.DrsAutomationLevel.Manual;
      }

      private StorageResourceManager TryGetStorageResourceManager()
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         if (viNetClient.ServiceContent.StorageResourceManager == null)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_StorageServiceImpl_TryGetStorageResourceManager_NotFound", "StorageResourceManager");
         }
         return new StorageResourceManager(viNetClient, viNetClient.ServiceContent.StorageResourceManager);
      }

      private HostStorageSystem GetHostStorageSystem(string storageSystemId)
      {
         return new HostStorageSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(storageSystemId));
      }

      private HostStorageSystem GetHostStorageSystemByHostId(string hostId)
      {
         var host = new HostSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(hostId));
         try
         {
            host.UpdateViewData("configManager.storageSystem");
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_StorageServiceImpl_GetVMHostDiskPartition", e);
         }
         return new HostStorageSystem(host.Client, host.ConfigManager.StorageSystem);
      }
   }
}
