using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;
using Vim = EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   public partial interface MoService
   {
      /// <summary>
      /// The binding client the views of this service are read with.
      /// </summary>
      Vim.VimClient View { get; }

      /// <summary>
      /// The object of the module for a server object, built as an instance of implType from the
      /// properties read for it.
      /// </summary>
      VIObjectInterop CreateMo(Vim.ManagedObjectReference moRef, Dictionary<string, object> objectProperties, Dictionary<string, string> customFields, Type implType, object extensionData);

      IEnumerable<CustomFieldDefinition> GetCustomFieldDefinitions();

      VIObjectInterop GetMoById(string id);

      T GetMoById<T>(string id);

      IEnumerable<VIObjectInterop> GetMoListRelatedObjects(string moPath, List<VIContainerInterop> containerList, bool noRecursion);

      Vim.ObjectContent[] GetMoPropertyList(Vim.ManagedObjectReference moRef, string typeName, params string[] propertyNames);

      object GetMoSingleProperty(Vim.ManagedObjectReference moRef, string propertyName);

      object GetMoSingleProperty(string id, string propertyName);

      string GetUid(Vim.ManagedObjectReference moRef);

      IList<Vim.EntityViewBase> GetViNetEntityView(string viewType, Vim.ManagedObjectReference beginEntity, Dictionary<string, string> filter, string[] properties);

      T GetViNetView<T>(string id, string[] properties) where T : Vim.ViewBase;

      TView GetViewFromMoref<TEntity, TView>(Vim.ManagedObjectReference moRef) where TView : Vim.ViewBase;

      /// <summary>
      /// The Uid of the object of the module of type typeName for a server object.
      /// </summary>
      string MoRefToUid(Vim.ManagedObjectReference moRef, string typeName);

      /// <summary>
      /// Destroys the server object of item; the task of the server, with the cmdlet task info
      /// cmdletTaskInfoProvider gives.
      /// </summary>
      TaskInterop Remove(VIObjectInterop item, EvteTo.VimAutomation.Sdk.Util10.Task.CmdletTaskInfoProvider cmdletTaskInfoProvider);

      IEnumerable<Vim.ObjectContent[]> RetrieveProperty(VimType vimType, string[] properties, Vim.ManagedObjectReference fromPosition);

      void TryValidateItemsExist(IList<string> itemIds, out bool missingIds);
   }

   /// <summary>
   /// A custom field the custom fields manager of a server defines.
   /// </summary>
   public class CustomFieldDefinition
   {
      public int Key { get; set; }

      public string Name { get; set; }

      /// <summary>
      /// The type of the server objects the field applies to; null or empty for a field of every
      /// type.
      /// </summary>
      public string MoType { get; set; }
   }

   public partial interface QueryService
   {
      Vim.PropertyFilterSpec CreateDatastoreClusterIdNamePropertyFilterSpec(params VIObjectInterop[] relatedObject);

      Vim.PropertyFilterSpec GetVmTSpec(Vim.ManagedObjectReference vmMoRef);

      IEnumerable<Vim.ObjectContent> RetrieveContent(Dictionary<string, Dictionary<string, ApiVersion>> properties, List<VIObjectInterop> locationList, bool noRecursion, bool includeTemplates);

      IEnumerable<Vim.ObjectContent> RetrieveContent(string typeName, Dictionary<string, ApiVersion> properties, List<VIObjectInterop> locationList);

      Vim.ObjectContent[] RetrieveProperties(params Vim.PropertyFilterSpec[] specSet);

      IEnumerable<Vim.ObjectContent> RetrievePropertiesStream(Vim.PropertyFilterSpec[] specSet);
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   public partial interface ComputeResourceService
   {
      /// <summary>
      /// Whether the product version of the host hostId is at least major.minor.
      /// </summary>
      bool IsVMHostVersionSupported(string hostId, int major, int? minor);

      ResourcePoolInterop GetRootResourcePool(VIObjectInterop computeResource);

      TaskInterop MoveCluster(ClusterInterop cluster, VIContainerInterop destination, bool isRequestedAsync);

      TaskInterop MoveResourcePool(ResourcePoolInterop resourcePool, VIContainerInterop destination, bool isRequestedAsync);

      TaskInterop MoveVMHost(VIContainerInterop destination, VMHostInterop hostToMove, bool isRequestedAsync);

      TaskInterop RemoveCluster(ClusterInterop cluster, bool isRequestedAsync);

      TaskInterop RemoveResourcePool(ResourcePoolInterop resourcePool, bool isRequestedAsync);

      TaskInterop RemoveVmHost(VMHostInterop host, bool isRequestedAsync);

      /// <summary>
      /// The config target of the environment browser of computeResource for host (any host of
      /// the compute resource when host is null).
      /// </summary>
      Vim.ConfigTarget TryGetConfigTarget(VIObjectInterop computeResource, VMHostInterop host);

      Vim.VirtualMachineConfigOption TryGetHostConfigOption(string hostId);

      Vim.ConfigTarget TryGetViNetHostConfigTarget(string hostId);

      Vim.VirtualMachineConfigOption TryGetVirtualMachineConfigOption(VIObjectInterop computeResource, VMHostInterop host);
   }

   public partial interface ConnectivityService
   {
      /// <summary>
      /// The proxy of the internal API of the server, used for the EVC operations of servers
      /// older than 6.0, with the content of its service instance.
      /// </summary>
      void GetInternalVimService41(out InternalVimApi_60.InternalVimService service, out InternalVimApi_60.InternalServiceInstanceContent serviceInstanceContent);

      /// <summary>
      /// The proxy of the internal API of the server with the content of its service instance.
      /// </summary>
      void GetInternalVimService50(out InternalVimApi_60.InternalVimService service, out InternalVimApi_60.InternalServiceInstanceContent serviceInstanceContent);
   }

   public partial interface DatastoreService
   {
      /// <summary>
      /// Creates the folders of the parent of the datastore path datastorePath ("[name] folder/file")
      /// on the datastore datastoreId of the datacenter datacenterId, when they do not exist.
      /// </summary>
      void CreateParentFolder(string datacenterId, string datastoreId, string datastorePath);

      /// <summary>
      /// The datacenter the datastore datastoreId belongs to.
      /// </summary>
      DatacenterInterop GetDatacenter(string datastoreId);

      /// <summary>
      /// The datacenters of the server, by Uid, as the containers of their datastores.
      /// </summary>
      Dictionary<string, VIObjectInterop> GetDatacenterDatastoreList();

      /// <summary>
      /// The file or folder at the datastore path datastorePath on the datastore datastoreId; null
      /// when there is none.
      /// </summary>
      DatastoreItemInterop GetDatastoreItem(string datastoreId, string datastorePath);

      /// <summary>
      /// The files and folders in the folder at the datastore path datastorePath, searched with the
      /// datastore browser datastoreBrowserId (its Uid), in the sub folders too when recurse is set,
      /// only the names that match one of matchPattern when it is given.
      /// </summary>
      IEnumerable<DatastoreItemInterop> GetDatastoreItemList(string datastoreBrowserId, string datastorePath, bool recurse, string[] matchPattern);
   }

   public partial interface VappService
   {
      TaskInterop MoveVApp(VAppInterop vApp, VIContainerInterop destination, bool isRequestedAsync);

      TaskInterop RemoveVApp(VAppInterop vApp, bool deletePermanently, bool isRequestedAsync);
   }

   public partial interface SearchService
   {
      /// <summary>
      /// A filter that selects the objects of the given types below container (the whole
      /// inventory when container is null), with the given properties.
      /// </summary>
      Vim.PropertyFilterSpec BuildSearchSpec(Vim.ManagedObjectReference moRef, int? level, List<string> typeList, string[] propertyList, Vim.ManagedObjectReference container);
   }

   public partial interface VmService
   {
      Vim.GuestOsDescriptor GetVmGuestOsDescriptor(VirtualMachineInterop vm, string guestOsId);

      TaskInterop MoveTemplate(TemplateInterop template, VIContainerInterop destination, bool isRequestedAsync);

      TaskInterop MoveVM(VirtualMachineInterop vm, VIContainerInterop destination, VMHostInterop host, StorageResourceInterop datastore, ResourcePoolInterop pool, bool isRequestedAsync, Types.V1.VirtualDevice.VirtualDiskStorageFormat? diskStorageFormat);

      TaskInterop RemoveTemplate(TemplateInterop template, bool deletePermanently, bool isRequestedAsync);

      TaskInterop RemoveVM(VirtualMachineInterop vm, bool deletePermanently, bool isRequestedAsync);

      /// <summary>
      /// Customizes the guest of the machine of task with customization once task ends; returns the machine.
      /// </summary>
      object VmCustomizationCallback(TaskInterop task, OSCustomization.OSCustomizationSpecInterop customization, bool isRequestedAsync);

      /// <summary>
      /// Reports the questions vm asks while task runs.
      /// </summary>
      void WatchForVmQuestions(TaskInterop task, VirtualMachineInterop vm, EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskInfo taskInfo);
   }

   public partial interface VmGuestService
   {
      Vim.CustomizationSpecItem GetCustomizationSpecItem(string name);

      Vim.CustomizationSpecItem InitCustomizationSpecItem(OSCustomization.OSCustomizationSpecInterop spec);

      VMGuestInterop GetVmGuest(string vmUid);

      /// <summary>
      /// The network adapter mappings of the server-side customization specification spec.
      /// </summary>
      OSCustomizationNicMapping[] GetOSCustomizationNicMapping(OSCustomization.OSCustomizationSpecInterop spec);
   }

   public partial interface SystemManagementService
   {
      Host.VMHostAuthenticationInterop CreateVMHostAuthenticationFromInfo(Vim.HostAuthenticationManager authenticationManager, string hostUid);

      Vim.OptionValue[] GetAdvancedSetting(VIServerInterop server, string[] names);

      /// <summary>
      /// The host whose authentication manager is authenticationManager.
      /// </summary>
      VMHostInterop GetHostByAuthenticationManager(Vim.ManagedObjectReference authenticationManager);

      /// <summary>
      /// The values of the advanced settings names of the host hostId, by setting name.
      /// </summary>
      System.Collections.Hashtable GetVmHostAdvancedConfiguration(string hostId, string[] names);
   }

   public partial interface VirtualDeviceService
   {
      IEnumerable<Vim.VirtualDeviceConfigSpec> CreateNetworkSpecList(string[] networks, IList<Host.Networking.VirtualPortGroupBaseInterop> portgroups, string hostId, Vim.ConfigTarget configTarget, Types.V1.Host.Networking.VirtualNetworkAdapterType adapterType);

      /// <summary>
      /// Connects the network adapter adapter to the port group portgroup.
      /// </summary>
      TaskInterop AttachNetworkAdapter(Host.Networking.VirtualPortGroupBaseInterop portgroup, VirtualDevice.NetworkAdapterInterop adapter);

      /// <summary>
      /// The Uid of the device with key deviceKey of the virtual machine vmId.
      /// </summary>
      string GetDeviceId(string vmId, string deviceKey);

      /// <summary>
      /// The devices of type T of the virtual machines parentIdList, filtered by name, related object
      /// and id when these are given.
      /// </summary>
      IEnumerable<T> GetVirtualDevice<T>(string[] parentIdList, string[] nameList = null, VIObjectInterop[] relatedObjectList = null, string[] idList = null) where T : VirtualDevice.VirtualDeviceInterop;

      IEnumerable<VirtualDevice.NetworkAdapterInterop> GetVirtualNetworkAdapter(string[] parentIdList, string[] nameList, VIObjectInterop[] relatedObjectList, string[] idList);
   }

   public partial interface VirtualNetworkService
   {
      string GetDatacenterIdByDistributedNetworkId(Vim.ManagedObjectReference moRef);

      Types.V1.Host.Networking.DistributedPortGroupPortBinding GetPortBindingFromDistributedPortGroupType(Vim.DistributedVirtualPortgroupPortgroupType type);

      Host.Networking.VMHostNetworkInfoInterop GetVmHostNetwork(VMHostInterop host);
   }

   public partial interface InventoryService
   {
      /// <summary>
      /// The cluster of the host of vm, as content with the cluster reference.
      /// </summary>
      Vim.ObjectContent[] GetClusterByVm(VirtualMachineInterop vm);

      /// <summary>
      /// The HA runtime information of the cluster clusterId.
      /// </summary>
      Vim.ClusterDasAdvancedRuntimeInfo GetClusterDasAdvancedInfo(string clusterId);

      /// <summary>
      /// The objects of type vimType among objectList that match nameList or idList, read with
      /// propertyReference; objectList itself when neither is given.
      /// </summary>
      IList<VIObjectCoreInterop> GetEntityList(VimType vimType, IList<VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, Types.V1.ViObjectPropertyReference propertyReference);
   }

   public partial interface StorageService
   {
      /// <summary>
      /// Uploads a local file to a datastore path over HTTP with the given credentials.
      /// </summary>
      /// <summary>
      /// The datastores named datastoreName of the object viObjectId of type viObjectType (its
      /// class type name) in the datacenter datacenterId.
      /// </summary>
      IList<DatastoreInterop> GetDatastoreOfViObject(string viObjectId, string viObjectType, string datacenterId, string datastoreName);

      void UploadFile(string localPath, string targetPath, string username, System.Security.SecureString password, System.ComponentModel.ProgressChangedEventHandler progressHandler);
   }
}
