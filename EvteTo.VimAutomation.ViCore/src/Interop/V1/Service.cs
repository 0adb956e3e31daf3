using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using SdkComponent = EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Interop.V1
{
   /// <summary>
   /// The ViCore component service: the client manager, per-client services and the server-wide
   /// helpers. Published to the other components under the name "ViCoreService".
   /// </summary>
   public interface ViCoreServiceInterop : SdkComponent.ComponentServiceInterop
   {
      Service.ClientManager ClientManager { get; }

      SrmComponent SrmComponent { get; }

      /// <summary>
      /// The service of type serviceInteropType registered for client by another component.
      /// </summary>
      object GetClientService(VIAutomation client, Type serviceInteropType);

      void RegisterClientService(VIAutomation client, Type serviceInteropType, object serviceInstance);

      void UnregisterClientService(VIAutomation client, Type serviceInteropType, object serviceInstance);

      List<OSCustomizationSpecInterop> GetOSCustomizationSpec(string[] idList, string[] nameList, OSCustomizationSpecType? osCustomizationSpecType, VIAutomation client);

      IViServerCertificateValidationManager GetServerCertificateValidationManager(InvalidCertificatePromptCallback invalidCertificatePromptCallback, int waitTimeoutMs);

      IViServerCertificateValidationManager GetServerCertificateValidationManager(InvalidCertificatePromptCallback invalidCertificatePromptCallback, IInvalidCertificateMediator mediator);
   }
}

namespace EvteTo.VimAutomation.ViCore.Interop.V1.Service
{
   /// <summary>
   /// Keeps the clients of the open VI server connections.
   /// </summary>
   public interface ClientManager
   {
      List<VIAutomation> ClientList { get; }

      List<VIServerInterop> ConnectedServerList { get; }

      VIAutomation GetClientByConnectionId(string connectionId);

      VIServerInterop GetServerByConnectionId(string connectionId);

      string GetClientConnectionId(string serverAddress, int portNum, string userName);

      Type GetClientType(string apiNamespace);

      Type GetClientType(float apiVersion);

      Type GetLeastClientType();

      /// <summary>
      /// Logs in to each server (user/password, or the session id to reuse) and returns the connected servers.
      /// </summary>
      List<VIServerInterop> ConnectViServer(IList<string> server, int? port, string protocol, string user, string password, string sessionId,
         IViServerCertificateValidationManager certificateValidator, CredentialPromptCallback credentialPromptCallback, ServerConnectedCallback callback);

      /// <summary>
      /// The name of the session variable that holds the default server.
      /// </summary>
      string DefaultVIServerVariableName { get; }
   }

   /// <summary>
   /// The session of a client with its server.
   /// </summary>
   public partial interface ConnectivityService
   {
      bool IsConnected { get; }

      string ServerAddress { get; }

      /// <summary>
      /// The API version the server reports, e.g. "6.0".
      /// </summary>
      string ApiVersion { get; }

      /// <summary>
      /// The API version the client talks to the server with.
      /// </summary>
      ApiVersion ApiVersionSupported { get; }

      string InstanceUuid { get; }

      string LoggedInUser { get; }

      UserSession CurrentUserSession { get; }

      void Login(string protocol, string server, int port, string username, string password);

      void Login(string protocol, string server, int port, string username, string password, IViServerCertificateValidationManager certificateValidationCallback);

      void LoginBySspi(string protocol, string server, int port);

      void LoginBySspi(string protocol, string server, int port, IViServerCertificateValidationManager certificateValidationCallback);

      void LoadSession(string protocol, string server, int port, string soapSessionId);

      void LoadSession(string protocol, string server, int port, string soapSessionId, IViServerCertificateValidationManager certificateValidationCallback);

      void Disconnect();

      IEnumerable<VimExtension> FindExtensionsByKeyFilter(Predicate<string> filter);

      ApiInfo GetApiInfo();

      ApiInfo GetImplementedApi();

      Uri GetLookupServiceUri();

      T GetSetting<T>(string settingKey);

      /// <summary>
      /// True when the client is connected to a single host rather than a management server.
      /// </summary>
      bool IsEsxSession();

      bool IsApiVersion(int majorVersion);

      bool IsApiVersion(int majorVersion, int minorVersion);

      bool IsApiVersion(int majorVersion, int? minorVersion, int? revision);

      bool IsApiVersionSupported(int majorVersion);

      bool IsApiVersionSupported(int majorVersion, int minorVersion);

      bool IsApiVersionSupported(int majorVersion, int? minorVersion, int? revision);

      void TryValidateApiVersionSupported(int majorVersion, int minorVersion);

      void TryValidateApiVersionSupported(int majorVersion, int minorVersion, string parameterName);

      /// <summary>
      /// Throws unless the client is connected to a single host.
      /// </summary>
      void TryValidateEsxConnection();

      /// <summary>
      /// Throws unless the client is connected to a management server.
      /// </summary>
      void TryValidateVCConnection();

      /// <summary>
      /// Throws the not-connected error when the session is closed.
      /// </summary>
      void TryVerifyIsConnected();
   }

   /// <summary>
   /// The inventory of a server: datacenters, folders, clusters, pools, hosts and machines.
   /// </summary>
   public partial interface InventoryService
   {
      TaggingService TaggingService { get; }

      // The implementation takes noRecursion as "recurse": true searches every level below
      // parent, false only its children; with no parent the whole inventory is searched.
      List<ClusterInterop> GetCluster(string[] id, string[] name, List<VIContainerInterop> parent, bool noRecursion, VMHostInterop[] vmhost, VirtualMachineInterop[] virtualmachine);

      List<DatacenterInterop> GetDatacenter(string[] dcId, string[] name, List<VIContainerInterop> parent, bool noRecursion, ClusterInterop[] cluster, VirtualMachineInterop[] virtualmachine, VMHostInterop[] vmhost);

      IEnumerable<FolderInterop> GetFolderStream(string[] id, string[] name, List<VIContainerInterop> parent, bool noRecursion, FolderType[] folderType);

      IEnumerable<FolderInterop> GetFolderStream(string[] id, string[] name, List<VIContainerInterop> parent, bool noRecursion, FolderType[] folderType, List<TagInterop> tagList);

      IEnumerable<ResourcePoolInterop> GetResourcePoolStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse, VirtualMachineInterop[] vmList);

      IEnumerable<ResourcePoolInterop> GetResourcePoolStream(string[] id, string[] name, List<VIContainerInterop> containers, bool recurse, VirtualMachineInterop[] vmList, List<TagInterop> tagList);

      List<VirtualMachineInterop> GetVM(string[] id, string[] persistentIdList, string[] name, List<VIContainerInterop> containers, bool recurse, DatastoreInterop[] datastoreList);

      List<VirtualMachineInterop> GetVM(string[] id, string[] persistentIdList, string[] name, List<VIContainerInterop> containers, bool recurse, DatastoreInterop[] datastoreList, List<DistributedSwitchInterop> distributedSwitchList);

      IEnumerable<VirtualMachineInterop> GetVMStream(string[] id, string[] persistentIdList, string[] name, List<VIObjectInterop> containers, bool recurse);

      IEnumerable<VirtualMachineInterop> GetVMStream(string[] name, List<VIObjectInterop> containers, bool recurse, IList<TagInterop> tagList);

      IEnumerable<VirtualMachineInterop> GetVMStream(IList<string> idList);

      List<VMHostInterop> GetVMHost(IList<string> id, IList<string> name, IList<VIContainerInterop> containers, bool recurse, IList<DatastoreInterop> datastoreList, IList<VMHostState> hostStateList, IList<ResourcePoolInterop> poolList, IList<VirtualMachineInterop> vmList);

      List<VMHostInterop> GetVMHost(IList<string> id, IList<string> name, IList<VIContainerInterop> containers, bool recurse, IList<DatastoreInterop> datastoreList, IList<VMHostState> hostStateList, IList<ResourcePoolInterop> poolList, IList<VirtualMachineInterop> vmList, List<DistributedSwitchInterop> distributedSwitchList);

      IEnumerable<VMHostInterop> GetVMHostStream(IList<string> id, IList<string> name, IList<VIObjectInterop> containers, bool recurse, IList<StorageResourceInterop> storageResourcesList, IList<VMHostState> hostStateList, IList<ResourcePoolInterop> poolList, IList<VirtualMachineInterop> vmList);

      IEnumerable<VMHostInterop> GetVMHostStream(IList<string> name, IList<VIObjectInterop> containers, bool recurse, IList<StorageResourceInterop> storageResourcesList, IList<VMHostState> hostStateList, IList<ResourcePoolInterop> poolList, IList<VirtualMachineInterop> vmList, IList<TagInterop> tagList);

      IEnumerable<VMHostInterop> GetVMHostStream(IList<string> idList);
   }

   /// <summary>
   /// Datastores and datastore clusters.
   /// </summary>
   public partial interface StorageService
   {
      DatastoreInterop[] GetDatastore(IList<VIObjectCoreInterop> vc, IList<string> name, string[] id, bool refresh);

      IEnumerable<DatastoreInterop> GetDatastoreStream(IList<VIObjectCoreInterop> objectList, IList<string> nameList, string[] idList, bool refresh);

      IEnumerable<DatastoreInterop> GetDatastoreStream(IList<VIObjectCoreInterop> objectList, IList<string> nameList, bool refresh, IList<TagInterop> tagList);

      IEnumerable<DatastoreClusterInterop> GetDatastoreClusterStream(string[] idList, string[] nameFilter);

      IEnumerable<DatastoreClusterInterop> GetDatastoreClusterStream(VIObjectInterop[] relatedObjectList, string[] nameFilter);
   }

   /// <summary>
   /// Standard and distributed switches and port groups.
   /// </summary>
   public partial interface VirtualNetworkService
   {
      DistributedPortGroupInterop GetDistributedPortgroupById(string id);

      DistributedSwitchInterop GetDistributedSwitchById(string id);

      IEnumerable<DistributedSwitchInterop> GetDistributedSwitchById(params string[] idList);

      IEnumerable<VirtualPortGroupBaseInterop> GetVirtualPortgroupBaseByNetworkId(string id);

      IEnumerable<NetworkAdapterInterop> GetNetworkAdapterByDistributedPortgroup(DistributedPortGroupInterop portgroup);

      IEnumerable<VirtualMachineInterop> GetVirtualMachineByDistributedPortgroup(DistributedPortGroupInterop portgroup);

      IEnumerable<VirtualSwitchInterop> GetVirtualSwitch(VMHostInterop host);

      IEnumerable<VirtualSwitchInterop> GetVirtualSwitch(VirtualMachineInterop vm);

      IEnumerable<VirtualSwitchInterop> GetVirtualSwitch(DatacenterInterop datacenter);

      IEnumerable<VirtualSwitchBaseInterop> GetVirtualSwitch(string[] nameList, string[] idList, List<VIObjectInterop> containerList, bool standard, bool distributed);

      IEnumerable<VirtualSwitchBaseInterop> GetVirtualSwitch(List<string> simpleIdList, List<VIObjectInterop> containerList, bool standard, bool distributed);
   }

   /// <summary>
   /// Tags and tag categories of the inventory.
   /// </summary>
   public interface TaggingService
   {
      IEnumerable<T> FilterStreamByTag<T>(IEnumerable<T> entityStream, IList<TagInterop> tagList) where T : VIObjectCoreInterop;

      string[] GetObjectIdListByTag<T>(IList<TagInterop> tag) where T : VIObjectCoreInterop;

      IEnumerable<string[]> GetVMHostIdListByParentAndTag(IList<VIObjectInterop> parentList, IList<TagInterop> tagList);

      IEnumerable<string[]> GetVMIdListByDatastoreAndTag(IList<VIObjectInterop> datastoreList, IList<TagInterop> tagList);

      IEnumerable<string[]> GetVMIdListByParentAndTag(IList<VIObjectInterop> parentList, IList<TagInterop> tagList);
   }

   /// <summary>
   /// The server tasks of a client.
   /// </summary>
   public interface TaskService
   {
      TaskInterop GetTaskById(string uid, EvteTo.VimAutomation.Sdk.Util10.Task.CmdletTaskInfoProvider cmdletTaskInfoProvider);

      TaskInterop GetTaskById(string uid, CmdletTaskInfo cmdletTaskInfo);

      void StopTask(TaskInterop task);

      /// <summary>
      /// Waits until task ends; errors are reported through progressCallback.
      /// </summary>
      void WaitForTask(TaskInterop task, ProgressCallback progressCallback);

      /// <summary>
      /// Waits until task ends; an error of the task is thrown.
      /// </summary>
      void WaitForTaskTerminating(TaskInterop task, ProgressCallback progressCallback);
   }

   /// <summary>
   /// The cache of inventory objects of a client.
   /// </summary>
   public partial interface MoCacheService
   {
      void AddToCache(string id, VIObjectInterop item);

      void ClearCache();

      void InvalidateCacheByType(Type[] types);
   }

   /// <summary>
   /// Descriptions the server keeps (task names…).
   /// </summary>
   public interface StaticDataService
   {
      string GetTaskDescription(string taskDescriptionId);
   }

   /// <summary>
   /// The configuration of the module: the settings per scope.
   /// </summary>
   public interface PowerCLIConfigurationService
   {
      PowerCLIConfigurationInterop[] GetConfiguration();

      PowerCLIConfigurationInterop[] GetConfiguration(ConfigurationScope scope);
   }
}
