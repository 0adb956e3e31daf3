// Stand-in for the VI server and its client binding (EvteTo.Vim): the views of the managed objects;
// each server operation goes through the client to the server that answers it.
using System;

namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>ManagedEntity</c>.</summary>
   public class ManagedEntity : EntityViewBase
   {
      public ManagedEntity(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public string Name { get; set; }

      public ManagedObjectReference Parent { get; set; }

      public CustomFieldValue[] CustomValue { get; set; }

      public ManagedObjectReference Rename_Task(string newName)
      {
         return (ManagedObjectReference)InvokeMethod("Rename_Task", new object[] { newName });
      }

      /// <summary>Runs <c>Rename_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void Rename(string newName)
      {
         Client.WaitForTask(Rename_Task(newName));
      }

      public ManagedObjectReference Destroy_Task()
      {
         return (ManagedObjectReference)InvokeMethod("Destroy_Task");
      }
   }

   /// <summary>View of a managed object of type <c>AuthorizationManager</c>.</summary>
   public class AuthorizationManager : ViewBase
   {
      public AuthorizationManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public AuthorizationRole[] RoleList { get; set; }

      public AuthorizationPrivilege[] PrivilegeList { get; set; }

      public AuthorizationDescription Description { get; set; }

      public int AddAuthorizationRole(string name, string[] privIds)
      {
         return (int)InvokeMethod("AddAuthorizationRole", new object[] { name, privIds });
      }

      public void RemoveAuthorizationRole(int roleId, bool failIfUsed)
      {
         InvokeMethod("RemoveAuthorizationRole", new object[] { roleId, failIfUsed });
      }

      public void UpdateAuthorizationRole(int roleId, string newName, string[] privIds)
      {
         InvokeMethod("UpdateAuthorizationRole", new object[] { roleId, newName, privIds });
      }

      public void SetEntityPermissions(ManagedObjectReference entity, Permission[] permission)
      {
         InvokeMethod("SetEntityPermissions", new object[] { entity, permission });
      }

      public void RemoveEntityPermission(ManagedObjectReference entity, string user, bool isGroup)
      {
         InvokeMethod("RemoveEntityPermission", new object[] { entity, user, isGroup });
      }

      public Permission[] RetrieveAllPermissions()
      {
         return (Permission[])InvokeMethod("RetrieveAllPermissions");
      }

      public Permission[] RetrieveEntityPermissions(ManagedObjectReference entity, bool inherited)
      {
         return (Permission[])InvokeMethod("RetrieveEntityPermissions", new object[] { entity, inherited });
      }
   }

   /// <summary>View of a managed object of type <c>ComputeResource</c>.</summary>
   public class ComputeResource : ManagedEntity
   {
      public ComputeResource(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference[] Host { get; set; }

      public ManagedObjectReference[] Datastore { get; set; }

      public ManagedObjectReference[] Network { get; set; }

      public ManagedObjectReference ResourcePool { get; set; }

      public ManagedObjectReference EnvironmentBrowser { get; set; }

      public ComputeResourceSummary Summary { get; set; }

      public ComputeResourceConfigInfo ConfigurationEx { get; set; }

      public ManagedObjectReference ReconfigureComputeResource_Task(ComputeResourceConfigSpec spec, bool modify)
      {
         return (ManagedObjectReference)InvokeMethod("ReconfigureComputeResource_Task", new object[] { spec, modify });
      }

      /// <summary>Runs <c>ReconfigureComputeResource_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void ReconfigureComputeResource(ComputeResourceConfigSpec spec, bool modify)
      {
         Client.WaitForTask(ReconfigureComputeResource_Task(spec, modify));
      }
   }

   /// <summary>View of a managed object of type <c>ClusterComputeResource</c>.</summary>
   public class ClusterComputeResource : ComputeResource
   {
      public ClusterComputeResource(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference AddHost_Task(HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license)
      {
         return (ManagedObjectReference)InvokeMethod("AddHost_Task", new object[] { spec, asConnected, resourcePool, license });
      }

      public ManagedObjectReference MoveHostInto_Task(ManagedObjectReference host, ManagedObjectReference resourcePool)
      {
         return (ManagedObjectReference)InvokeMethod("MoveHostInto_Task", new object[] { host, resourcePool });
      }

      public ClusterDasAdvancedRuntimeInfo RetrieveDasAdvancedRuntimeInfo()
      {
         return (ClusterDasAdvancedRuntimeInfo)InvokeMethod("RetrieveDasAdvancedRuntimeInfo");
      }

      public ManagedObjectReference EvcManager()
      {
         return (ManagedObjectReference)InvokeMethod("EvcManager");
      }
   }

   /// <summary>View of a managed object of type <c>ClusterEVCManager</c>.</summary>
   public class ClusterEVCManager : ViewBase
   {
      public ClusterEVCManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference ManagedCluster { get; set; }

      public ManagedObjectReference ConfigureEvcMode_Task(string evcModeKey)
      {
         return (ManagedObjectReference)InvokeMethod("ConfigureEvcMode_Task", new object[] { evcModeKey });
      }

      public ManagedObjectReference DisableEvcMode_Task()
      {
         return (ManagedObjectReference)InvokeMethod("DisableEvcMode_Task");
      }
   }

   /// <summary>View of a managed object of type <c>CustomFieldsManager</c>.</summary>
   public class CustomFieldsManager : ViewBase
   {
      public CustomFieldsManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public CustomFieldDef[] Field { get; set; }

      public CustomFieldDef AddCustomFieldDef(string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy)
      {
         return (CustomFieldDef)InvokeMethod("AddCustomFieldDef", new object[] { name, moType, fieldDefPolicy, fieldPolicy });
      }

      public void RemoveCustomFieldDef(int key)
      {
         InvokeMethod("RemoveCustomFieldDef", new object[] { key });
      }

      public void RenameCustomFieldDef(int key, string name)
      {
         InvokeMethod("RenameCustomFieldDef", new object[] { key, name });
      }

      public void SetField(ManagedObjectReference entity, int key, string value)
      {
         InvokeMethod("SetField", new object[] { entity, key, value });
      }
   }

   /// <summary>View of a managed object of type <c>Datacenter</c>.</summary>
   public class Datacenter : ManagedEntity
   {
      public Datacenter(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference VmFolder { get; set; }

      public ManagedObjectReference HostFolder { get; set; }

      public ManagedObjectReference DatastoreFolder { get; set; }

      public ManagedObjectReference NetworkFolder { get; set; }

      public ManagedObjectReference[] Datastore { get; set; }

      public ManagedObjectReference[] Network { get; set; }

      public HostConnectInfo QueryConnectionInfo(string hostname, int port, string username, string password, string sslThumbprint)
      {
         return (HostConnectInfo)InvokeMethod("QueryConnectionInfo", new object[] { hostname, port, username, password, sslThumbprint });
      }
   }

   /// <summary>View of a managed object of type <c>Datastore</c>.</summary>
   public class Datastore : ManagedEntity
   {
      public Datastore(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public DatastoreInfo Info { get; set; }

      public DatastoreSummary Summary { get; set; }

      public ManagedObjectReference Browser { get; set; }

      public ManagedObjectReference[] Host { get; set; }

      public ManagedObjectReference[] Vm { get; set; }

      public StoragePlacementResult DatastoreEnterMaintenanceMode()
      {
         return (StoragePlacementResult)InvokeMethod("DatastoreEnterMaintenanceMode");
      }

      public ManagedObjectReference DatastoreExitMaintenanceMode_Task()
      {
         return (ManagedObjectReference)InvokeMethod("DatastoreExitMaintenanceMode_Task");
      }
   }

   /// <summary>View of a managed object of type <c>Network</c>.</summary>
   public class Network : ManagedEntity
   {
      public Network(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public NetworkSummary Summary { get; set; }

      public ManagedObjectReference[] Host { get; set; }

      public ManagedObjectReference[] Vm { get; set; }

      public Network_LinkedView LinkedView { get; set; }
   }

   /// <summary>View of a managed object of type <c>DistributedVirtualPortgroup</c>.</summary>
   public partial class DistributedVirtualPortgroup : Network
   {
      public DistributedVirtualPortgroup(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public string Key { get; set; }

      public DVPortgroupConfigInfo Config { get; set; }
   }

   /// <summary>View of a managed object of type <c>DistributedVirtualSwitch</c>.</summary>
   public partial class DistributedVirtualSwitch : ManagedEntity
   {
      public DistributedVirtualSwitch(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public string Uuid { get; set; }

      public DVSConfigInfo Config { get; set; }

      public ManagedObjectReference[] Portgroup { get; set; }

      public DistributedVirtualPort[] FetchDVPorts(DistributedVirtualSwitchPortCriteria criteria)
      {
         return (DistributedVirtualPort[])InvokeMethod("FetchDVPorts", new object[] { criteria });
      }
   }

   /// <summary>View of a managed object of type <c>EvtetoDistributedVirtualSwitch</c>.</summary>
   public class EvtetoDistributedVirtualSwitch : DistributedVirtualSwitch
   {
      public EvtetoDistributedVirtualSwitch(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      /// <summary>
      /// The view of the switch a property collector result names, not yet bound to a client.
      /// </summary>
      public static explicit operator EvtetoDistributedVirtualSwitch(ManagedObjectReference moRef)
      {
         return new EvtetoDistributedVirtualSwitch(null, moRef);
      }
   }

   /// <summary>View of a managed object of type <c>DistributedVirtualSwitchManager</c>.</summary>
   public partial class DistributedVirtualSwitchManager : ViewBase
   {
      public DistributedVirtualSwitchManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public DVSManagerDvsConfigTarget QueryDvsConfigTarget(ManagedObjectReference host, ManagedObjectReference dvs)
      {
         return (DVSManagerDvsConfigTarget)InvokeMethod("QueryDvsConfigTarget", new object[] { host, dvs });
      }
   }

   /// <summary>View of a managed object of type <c>EnvironmentBrowser</c>.</summary>
   public class EnvironmentBrowser : ViewBase
   {
      public EnvironmentBrowser(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference DatastoreBrowser { get; set; }

      public ConfigTarget QueryConfigTarget(ManagedObjectReference host)
      {
         return (ConfigTarget)InvokeMethod("QueryConfigTarget", new object[] { host });
      }

      public VirtualMachineConfigOption QueryConfigOption(string key, ManagedObjectReference host)
      {
         return (VirtualMachineConfigOption)InvokeMethod("QueryConfigOption", new object[] { key, host });
      }
   }

   /// <summary>View of a managed object of type <c>EventHistoryCollector</c>.</summary>
   public class EventHistoryCollector : ViewBase
   {
      public EventHistoryCollector(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public Event[] LatestPage { get; set; }

      public EventFilterSpec Filter { get; set; }

      public Event[] ReadPreviousEvents(int maxCount)
      {
         return (Event[])InvokeMethod("ReadPreviousEvents", new object[] { maxCount });
      }

      public Event[] ReadNextEvents(int maxCount)
      {
         return (Event[])InvokeMethod("ReadNextEvents", new object[] { maxCount });
      }

      public void ResetCollector()
      {
         InvokeMethod("ResetCollector");
      }

      public void RewindCollector()
      {
         InvokeMethod("RewindCollector");
      }

      public void SetCollectorPageSize(int maxCount)
      {
         InvokeMethod("SetCollectorPageSize", new object[] { maxCount });
      }

      public void DestroyCollector()
      {
         InvokeMethod("DestroyCollector");
      }
   }

   /// <summary>View of a managed object of type <c>EventManager</c>.</summary>
   public class EventManager : ViewBase
   {
      public EventManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public Event LatestEvent { get; set; }

      public ManagedObjectReference CreateCollectorForEvents(EventFilterSpec filter)
      {
         return (ManagedObjectReference)InvokeMethod("CreateCollectorForEvents", new object[] { filter });
      }
   }

   /// <summary>View of a managed object of type <c>ExtensionManager</c>.</summary>
   public class ExtensionManager : ViewBase
   {
      public ExtensionManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public Extension[] ExtensionList { get; set; }

      public Extension FindExtension(string extensionKey)
      {
         return (Extension)InvokeMethod("FindExtension", new object[] { extensionKey });
      }
   }

   /// <summary>View of a managed object of type <c>Folder</c>.</summary>
   public partial class Folder : ManagedEntity
   {
      public Folder(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference[] ChildEntity { get; set; }

      public string[] ChildType { get; set; }

      public ManagedObjectReference AddStandaloneHost_Task(HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license)
      {
         return (ManagedObjectReference)InvokeMethod("AddStandaloneHost_Task", new object[] { spec, compResSpec, addConnected, license });
      }

      public ManagedObjectReference CreateDatacenter(string name)
      {
         return (ManagedObjectReference)InvokeMethod("CreateDatacenter", new object[] { name });
      }

      public ManagedObjectReference CreateFolder(string name)
      {
         return (ManagedObjectReference)InvokeMethod("CreateFolder", new object[] { name });
      }

      public ManagedObjectReference CreateVM_Task(VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host)
      {
         return (ManagedObjectReference)InvokeMethod("CreateVM_Task", new object[] { config, pool, host });
      }

      public ManagedObjectReference MoveIntoFolder_Task(ManagedObjectReference[] list)
      {
         return (ManagedObjectReference)InvokeMethod("MoveIntoFolder_Task", new object[] { list });
      }

      public ManagedObjectReference RegisterVM_Task(string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host)
      {
         return (ManagedObjectReference)InvokeMethod("RegisterVM_Task", new object[] { path, name, asTemplate, pool, host });
      }

      public ManagedObjectReference UnregisterAndDestroy_Task()
      {
         return (ManagedObjectReference)InvokeMethod("UnregisterAndDestroy_Task");
      }
   }

   /// <summary>View of a managed object of type <c>StoragePod</c>.</summary>
   public class StoragePod : Folder
   {
      public StoragePod(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public StoragePodSummary Summary { get; set; }

      public PodStorageDrsEntry PodStorageDrsEntry { get; set; }
   }

   /// <summary>View of a managed object of type <c>GuestAuthManager</c>.</summary>
   public class GuestAuthManager : ViewBase
   {
      public GuestAuthManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public GuestAuthentication AcquireCredentialsInGuest(ManagedObjectReference vm, GuestAuthentication requestedAuth, long? sessionID)
      {
         return (GuestAuthentication)InvokeMethod("AcquireCredentialsInGuest", new object[] { vm, requestedAuth, sessionID });
      }

      public void ValidateCredentialsInGuest(ManagedObjectReference vm, GuestAuthentication auth)
      {
         InvokeMethod("ValidateCredentialsInGuest", vm, auth);
      }

      public void ReleaseCredentialsInGuest(ManagedObjectReference vm, GuestAuthentication auth)
      {
         InvokeMethod("ReleaseCredentialsInGuest", vm, auth);
      }
   }

   /// <summary>View of a managed object of type <c>GuestFileManager</c>.</summary>
   public class GuestFileManager : ViewBase
   {
      public GuestFileManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public string CreateTemporaryFileInGuest(ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
      {
         return (string)InvokeMethod("CreateTemporaryFileInGuest", vm, auth, prefix, suffix, directoryPath);
      }

      public void DeleteFileInGuest(ManagedObjectReference vm, GuestAuthentication auth, string filePath)
      {
         InvokeMethod("DeleteFileInGuest", vm, auth, filePath);
      }

      public void MakeDirectoryInGuest(ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories)
      {
         InvokeMethod("MakeDirectoryInGuest", vm, auth, directoryPath, createParentDirectories);
      }

      public GuestListFileInfo ListFilesInGuest(ManagedObjectReference vm, GuestAuthentication auth, string filePath, int? index, int? maxResults, string matchPattern)
      {
         return (GuestListFileInfo)InvokeMethod("ListFilesInGuest", vm, auth, filePath, index, maxResults, matchPattern);
      }

      public string InitiateFileTransferToGuest(ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite)
      {
         return (string)InvokeMethod("InitiateFileTransferToGuest", vm, auth, guestFilePath, fileAttributes, fileSize, overwrite);
      }

      public FileTransferInformation InitiateFileTransferFromGuest(ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath)
      {
         return (FileTransferInformation)InvokeMethod("InitiateFileTransferFromGuest", vm, auth, guestFilePath);
      }
   }

   /// <summary>View of a managed object of type <c>GuestOperationsManager</c>.</summary>
   public class GuestOperationsManager : ViewBase
   {
      public GuestOperationsManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference AuthManager { get; set; }

      public ManagedObjectReference FileManager { get; set; }

      public ManagedObjectReference ProcessManager { get; set; }
   }

   /// <summary>View of a managed object of type <c>GuestProcessManager</c>.</summary>
   public class GuestProcessManager : ViewBase
   {
      public GuestProcessManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public long StartProgramInGuest(ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec)
      {
         return (long)InvokeMethod("StartProgramInGuest", vm, auth, spec);
      }

      public GuestProcessInfo[] ListProcessesInGuest(ManagedObjectReference vm, GuestAuthentication auth, long[] pids)
      {
         return (GuestProcessInfo[])InvokeMethod("ListProcessesInGuest", vm, auth, pids);
      }
   }

   /// <summary>View of a managed object of type <c>HostAuthenticationManager</c>.</summary>
   public class HostAuthenticationManager : ViewBase
   {
      public HostAuthenticationManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostAuthenticationManagerInfo Info { get; set; }

      public ManagedObjectReference[] SupportedStore { get; set; }
   }

   /// <summary>View of a managed object of type <c>HostAutoStartManager</c>.</summary>
   public class HostAutoStartManager : ViewBase
   {
      public HostAutoStartManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostAutoStartManagerConfig Config { get; set; }
   }

   /// <summary>View of a managed object of type <c>HostFirewallSystem</c>.</summary>
   public class HostFirewallSystem : ViewBase
   {
      public HostFirewallSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostFirewallInfo FirewallInfo { get; set; }

      public void EnableRuleset(string id)
      {
         InvokeMethod("EnableRuleset", new object[] { id });
      }

      public void DisableRuleset(string id)
      {
         InvokeMethod("DisableRuleset", new object[] { id });
      }
   }

   /// <summary>View of a managed object of type <c>HostNetworkSystem</c>.</summary>
   public class HostNetworkSystem : ViewBase
   {
      public HostNetworkSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostNetworkInfo NetworkInfo { get; set; }

      public void AddPortGroup(HostPortGroupSpec portgrp)
      {
         InvokeMethod("AddPortGroup", new object[] { portgrp });
      }

      public string AddServiceConsoleVirtualNic(string portgroup, HostVirtualNicSpec nic)
      {
         return (string)InvokeMethod("AddServiceConsoleVirtualNic", new object[] { portgroup, nic });
      }

      public string AddVirtualNic(string portgroup, HostVirtualNicSpec nic)
      {
         return (string)InvokeMethod("AddVirtualNic", new object[] { portgroup, nic });
      }

      public void AddVirtualSwitch(string vswitchName, HostVirtualSwitchSpec spec)
      {
         InvokeMethod("AddVirtualSwitch", new object[] { vswitchName, spec });
      }

      public void RemovePortGroup(string pgName)
      {
         InvokeMethod("RemovePortGroup", new object[] { pgName });
      }

      public void RemoveServiceConsoleVirtualNic(string device)
      {
         InvokeMethod("RemoveServiceConsoleVirtualNic", new object[] { device });
      }

      public void RemoveVirtualNic(string device)
      {
         InvokeMethod("RemoveVirtualNic", new object[] { device });
      }

      public void RemoveVirtualSwitch(string vswitchName)
      {
         InvokeMethod("RemoveVirtualSwitch", new object[] { vswitchName });
      }

      public void UpdateConsoleIpRouteConfig(HostIpRouteConfig config)
      {
         InvokeMethod("UpdateConsoleIpRouteConfig", new object[] { config });
      }

      public void UpdateDnsConfig(HostDnsConfig config)
      {
         InvokeMethod("UpdateDnsConfig", new object[] { config });
      }

      public void UpdateIpRouteConfig(HostIpRouteConfig config)
      {
         InvokeMethod("UpdateIpRouteConfig", new object[] { config });
      }

      public HostNetworkConfigResult UpdateNetworkConfig(HostNetworkConfig config, string changeMode)
      {
         return (HostNetworkConfigResult)InvokeMethod("UpdateNetworkConfig", new object[] { config, changeMode });
      }

      public void UpdatePhysicalNicLinkSpeed(string device, PhysicalNicLinkInfo linkSpeed)
      {
         InvokeMethod("UpdatePhysicalNicLinkSpeed", new object[] { device, linkSpeed });
      }

      public void UpdatePortGroup(string pgName, HostPortGroupSpec portgrp)
      {
         InvokeMethod("UpdatePortGroup", new object[] { pgName, portgrp });
      }

      public void UpdateServiceConsoleVirtualNic(string device, HostVirtualNicSpec nic)
      {
         InvokeMethod("UpdateServiceConsoleVirtualNic", new object[] { device, nic });
      }

      public void UpdateVirtualNic(string device, HostVirtualNicSpec nic)
      {
         InvokeMethod("UpdateVirtualNic", new object[] { device, nic });
      }

      public void UpdateVirtualSwitch(string vswitchName, HostVirtualSwitchSpec spec)
      {
         InvokeMethod("UpdateVirtualSwitch", new object[] { vswitchName, spec });
      }
   }

   /// <summary>View of a managed object of type <c>HostPatchManager</c>.</summary>
   public class HostPatchManager : ViewBase
   {
      public HostPatchManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public void InstallHostPatch(HostPatchManagerLocator repository, string updateID, bool? force)
      {
         InvokeMethod("InstallHostPatch", new object[] { repository, updateID, force });
      }

      public HostPatchManagerStatus[] ScanHostPatch(HostPatchManagerLocator repository, string[] updateID)
      {
         return (HostPatchManagerStatus[])InvokeMethod("ScanHostPatch", new object[] { repository, updateID });
      }
   }

   /// <summary>View of a managed object of type <c>HostProfile</c>.</summary>
   public class HostProfile : ViewBase
   {
      public HostProfile(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public string Name { get; set; }

      public string Annotation { get; set; }

      public ManagedObjectReference ReferenceHost { get; set; }

      public ManagedObjectReference[] Entity { get; set; }

      public void DestroyProfile()
      {
         InvokeMethod("DestroyProfile");
      }

      public void UpdateHostProfile(HostProfileConfigSpec config)
      {
         InvokeMethod("UpdateHostProfile", new object[] { config });
      }

      public void UpdateReferenceHost(ManagedObjectReference host)
      {
         InvokeMethod("UpdateReferenceHost", new object[] { host });
      }
   }

   /// <summary>View of a managed object of type <c>HostProfileManager</c>.</summary>
   public class HostProfileManager : ViewBase
   {
      public HostProfileManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference[] Profile { get; set; }

      public ManagedObjectReference[] FindAssociatedProfile(ManagedObjectReference entity)
      {
         return (ManagedObjectReference[])InvokeMethod("FindAssociatedProfile", new object[] { entity });
      }

      public ManagedObjectReference CreateProfile(ProfileCreateSpec createSpec)
      {
         return (ManagedObjectReference)InvokeMethod("CreateProfile", new object[] { createSpec });
      }
   }

   /// <summary>View of a managed object of type <c>HostSystem</c>.</summary>
   public class HostSystem : ManagedEntity
   {
      public HostSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference RetrieveManagedMethodExecuter()
      {
         return (ManagedObjectReference)InvokeMethod("RetrieveManagedMethodExecuter");
      }

      public HostConfigInfo Config { get; set; }

      public HostConfigManager ConfigManager { get; set; }

      public HostHardwareInfo Hardware { get; set; }

      public HostListSummary Summary { get; set; }

      public HostRuntimeInfo Runtime { get; set; }

      public ManagedObjectReference[] Network { get; set; }

      public ManagedObjectReference[] Datastore { get; set; }

      public ManagedObjectReference[] Vm { get; set; }

      public HostSystem_LinkedView LinkedView { get; set; }

      public HostServiceTicket AcquireCimServicesTicket()
      {
         return (HostServiceTicket)InvokeMethod("AcquireCimServicesTicket");
      }
   }

   /// <summary>View of a managed object of type <c>HostVMotionSystem</c>.</summary>
   public class HostVMotionSystem : ViewBase
   {
      public HostVMotionSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public VirtualNicManagerNetConfig NetConfig { get; set; }

      public void SelectVnic(string device)
      {
         InvokeMethod("SelectVnic", new object[] { device });
      }

      public void DeselectVnic()
      {
         InvokeMethod("DeselectVnic");
      }
   }

   /// <summary>View of a managed object of type <c>HostVirtualNicManager</c>.</summary>
   public class HostVirtualNicManager : ViewBase
   {
      public HostVirtualNicManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public HostVirtualNicManagerInfo Info { get; set; }

      public void SelectVnicForNicType(string nicType, string device)
      {
         InvokeMethod("SelectVnicForNicType", new object[] { nicType, device });
      }

      public void DeselectVnicForNicType(string nicType, string device)
      {
         InvokeMethod("DeselectVnicForNicType", new object[] { nicType, device });
      }
   }

   /// <summary>View of a managed object of type <c>HostVsanSystem</c>.</summary>
   public class HostVsanSystem : ViewBase
   {
      public HostVsanSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public VsanHostConfigInfo Config { get; set; }

      public ManagedObjectReference UpdateVsan_Task(VsanHostConfigInfo config)
      {
         return (ManagedObjectReference)InvokeMethod("UpdateVsan_Task", new object[] { config });
      }

      /// <summary>Runs <c>UpdateVsan_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void UpdateVsan(VsanHostConfigInfo config)
      {
         Client.WaitForTask(UpdateVsan_Task(config));
      }
   }

   /// <summary>View of a managed object of type <c>LicenseManager</c>.</summary>
   public class LicenseManager : ViewBase
   {
      public LicenseManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference LicenseAssignmentManager { get; set; }
   }

   /// <summary>View of a managed object of type <c>OptionManager</c>.</summary>
   public class OptionManager : ViewBase
   {
      public OptionManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public OptionValue[] Setting { get; set; }

      public OptionDef[] SupportedOption { get; set; }

      public OptionValue[] QueryOptions(string name)
      {
         return (OptionValue[])InvokeMethod("QueryOptions", new object[] { name });
      }

      public void UpdateOptions(OptionValue[] changedValue)
      {
         InvokeMethod("UpdateOptions", new object[] { changedValue });
      }
   }

   /// <summary>View of a managed object of type <c>PropertyCollector</c>.</summary>
   public class PropertyCollector : ViewBase
   {
      public PropertyCollector(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ObjectContent[] RetrieveProperties(PropertyFilterSpec[] specSet)
      {
         return (ObjectContent[])InvokeMethod("RetrieveProperties", new object[] { specSet });
      }
   }

   /// <summary>View of a managed object of type <c>ResourcePool</c>.</summary>
   public class ResourcePool : ManagedEntity
   {
      public ResourcePool(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference Owner { get; set; }

      public ManagedObjectReference[] Vm { get; set; }

      public void MoveIntoResourcePool(ManagedObjectReference[] list)
      {
         InvokeMethod("MoveIntoResourcePool", new object[] { list });
      }

      public ManagedObjectReference CreateChildVM_Task(VirtualMachineConfigSpec config, ManagedObjectReference host)
      {
         return (ManagedObjectReference)InvokeMethod("CreateChildVM_Task", new object[] { config, host });
      }
   }

   /// <summary>View of a managed object of type <c>VirtualApp</c>.</summary>
   public class VirtualApp : ResourcePool
   {
      public VirtualApp(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }
   }

   /// <summary>View of a managed object of type <c>ServiceInstance</c>.</summary>
   public class ServiceInstance : ViewBase
   {
      public ServiceInstance(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ServiceContent Content { get; set; }

      public Capability Capability { get; set; }

      public DateTime ServerClock { get; set; }

      public ServiceContent RetrieveServiceContent()
      {
         return (ServiceContent)InvokeMethod("RetrieveServiceContent");
      }

      public DateTime CurrentTime()
      {
         return (DateTime)InvokeMethod("CurrentTime");
      }
   }

   /// <summary>View of a managed object of type <c>SessionManager</c>.</summary>
   public class SessionManager : ViewBase
   {
      public SessionManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public UserSession CurrentSession { get; set; }

      public UserSession[] SessionList { get; set; }

      public UserSession Login(string userName, string password, string locale)
      {
         return (UserSession)InvokeMethod("Login", new object[] { userName, password, locale });
      }

      public void Logout()
      {
         InvokeMethod("Logout");
      }

      public string AcquireCloneTicket()
      {
         return (string)InvokeMethod("AcquireCloneTicket");
      }

      public UserSession CloneSession(string cloneTicket)
      {
         return (UserSession)InvokeMethod("CloneSession", new object[] { cloneTicket });
      }
   }

   /// <summary>View of a managed object of type <c>StorageResourceManager</c>.</summary>
   public class StorageResourceManager : ViewBase
   {
      public StorageResourceManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference ApplyStorageDrsRecommendation_Task(string[] key)
      {
         return (ManagedObjectReference)InvokeMethod("ApplyStorageDrsRecommendation_Task", new object[] { key });
      }

      /// <summary>Runs <c>ApplyStorageDrsRecommendation_Task</c> and waits for its task.</summary>
      public void ApplyStorageDrsRecommendation(string[] key)
      {
         Client.WaitForTask(ApplyStorageDrsRecommendation_Task(key));
      }

      public ManagedObjectReference ConfigureDatastoreIORM_Task(ManagedObjectReference datastore, StorageIORMConfigSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("ConfigureDatastoreIORM_Task", new object[] { datastore, spec });
      }

      /// <summary>Runs <c>ConfigureDatastoreIORM_Task</c> and waits for its task.</summary>
      public void ConfigureDatastoreIORM(ManagedObjectReference datastore, StorageIORMConfigSpec spec)
      {
         Client.WaitForTask(ConfigureDatastoreIORM_Task(datastore, spec));
      }

      public StoragePlacementResult RecommendDatastores(StoragePlacementSpec storageSpec)
      {
         return (StoragePlacementResult)InvokeMethod("RecommendDatastores", new object[] { storageSpec });
      }
   }

   /// <summary>View of a managed object of type <c>Task</c>.</summary>
   public class Task : ViewBase
   {
      public Task(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public TaskInfo Info { get; set; }

      public void CancelTask()
      {
         InvokeMethod("CancelTask");
      }
   }

   /// <summary>View of a managed object of type <c>TaskManager</c>.</summary>
   public class TaskManager : ViewBase
   {
      public TaskManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public TaskDescription Description { get; set; }

      public ManagedObjectReference[] RecentTask { get; set; }
   }

   /// <summary>View of a managed object of type <c>VirtualDiskManager</c>.</summary>
   public class VirtualDiskManager : ViewBase
   {
      public VirtualDiskManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public ManagedObjectReference CopyVirtualDisk_Task(string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool? force)
      {
         return (ManagedObjectReference)InvokeMethod("CopyVirtualDisk_Task", new object[] { sourceName, sourceDatacenter, destName, destDatacenter, destSpec, force });
      }

      public ManagedObjectReference DeleteVirtualDisk_Task(string name, ManagedObjectReference datacenter)
      {
         return (ManagedObjectReference)InvokeMethod("DeleteVirtualDisk_Task", new object[] { name, datacenter });
      }

      /// <summary>Runs <c>DeleteVirtualDisk_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void DeleteVirtualDisk(string name, ManagedObjectReference datacenter)
      {
         Client.WaitForTask(DeleteVirtualDisk_Task(name, datacenter));
      }

      public ManagedObjectReference ExtendVirtualDisk_Task(string name, ManagedObjectReference datacenter, long newCapacityKb, bool? eagerZero)
      {
         return (ManagedObjectReference)InvokeMethod("ExtendVirtualDisk_Task", new object[] { name, datacenter, newCapacityKb, eagerZero });
      }

      /// <summary>Runs <c>ExtendVirtualDisk_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void ExtendVirtualDisk(string name, ManagedObjectReference datacenter, long newCapacityKb, bool? eagerZero)
      {
         Client.WaitForTask(ExtendVirtualDisk_Task(name, datacenter, newCapacityKb, eagerZero));
      }

      public ManagedObjectReference InflateVirtualDisk_Task(string name, ManagedObjectReference datacenter)
      {
         return (ManagedObjectReference)InvokeMethod("InflateVirtualDisk_Task", new object[] { name, datacenter });
      }

      /// <summary>Runs <c>InflateVirtualDisk_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void InflateVirtualDisk(string name, ManagedObjectReference datacenter)
      {
         Client.WaitForTask(InflateVirtualDisk_Task(name, datacenter));
      }

      public ManagedObjectReference MoveVirtualDisk_Task(string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool? force)
      {
         return (ManagedObjectReference)InvokeMethod("MoveVirtualDisk_Task", new object[] { sourceName, sourceDatacenter, destName, destDatacenter, force });
      }

      /// <summary>Runs <c>MoveVirtualDisk_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void MoveVirtualDisk(string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool? force)
      {
         Client.WaitForTask(MoveVirtualDisk_Task(sourceName, sourceDatacenter, destName, destDatacenter, force));
      }

      public ManagedObjectReference ZeroFillVirtualDisk_Task(string name, ManagedObjectReference datacenter)
      {
         return (ManagedObjectReference)InvokeMethod("ZeroFillVirtualDisk_Task", new object[] { name, datacenter });
      }

      /// <summary>Runs <c>ZeroFillVirtualDisk_Task</c> and waits for its task; a failed task raises <see cref="VimException"/>.</summary>
      public void ZeroFillVirtualDisk(string name, ManagedObjectReference datacenter)
      {
         Client.WaitForTask(ZeroFillVirtualDisk_Task(name, datacenter));
      }
   }

   /// <summary>View of a managed object of type <c>VirtualMachine</c>.</summary>
   public class VirtualMachine : ManagedEntity
   {
      public VirtualMachine(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public VirtualMachineConfigInfo Config { get; set; }

      public GuestInfo Guest { get; set; }

      public VirtualMachineRuntimeInfo Runtime { get; set; }

      public VirtualMachineSnapshotInfo Snapshot { get; set; }

      public VirtualMachineFileLayout LayoutEx { get; set; }

      public ManagedObjectReference[] Network { get; set; }

      public ManagedObjectReference[] Datastore { get; set; }

      public ManagedObjectReference ResourcePool { get; set; }

      public ManagedObjectReference EnvironmentBrowser { get; set; }

      public void AnswerVM(string questionId, string answerChoice)
      {
         InvokeMethod("AnswerVM", new object[] { questionId, answerChoice });
      }

      public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference host)
      {
         return (ManagedObjectReference)InvokeMethod("PowerOnVM_Task", new object[] { host });
      }

      public ManagedObjectReference PowerOffVM_Task()
      {
         return (ManagedObjectReference)InvokeMethod("PowerOffVM_Task");
      }

      public ManagedObjectReference SuspendVM_Task()
      {
         return (ManagedObjectReference)InvokeMethod("SuspendVM_Task");
      }

      public ManagedObjectReference ResetVM_Task()
      {
         return (ManagedObjectReference)InvokeMethod("ResetVM_Task");
      }

      public ManagedObjectReference CloneVM_Task(ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("CloneVM_Task", new object[] { folder, name, spec });
      }

      public ManagedObjectReference RelocateVM_Task(VirtualMachineRelocateSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("RelocateVM_Task", new object[] { spec });
      }

      public ManagedObjectReference CreateSnapshot_Task(string name, string description, bool memory, bool quiesce)
      {
         return (ManagedObjectReference)InvokeMethod("CreateSnapshot_Task", new object[] { name, description, memory, quiesce });
      }

      public void UnregisterVM()
      {
         InvokeMethod("UnregisterVM");
      }

      public void MarkAsTemplate()
      {
         InvokeMethod("MarkAsTemplate");
      }

      public ManagedObjectReference ReconfigVM_Task(VirtualMachineConfigSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("ReconfigVM_Task", new object[] { spec });
      }

      public ManagedObjectReference CustomizeVM_Task(CustomizationSpec spec)
      {
         return (ManagedObjectReference)InvokeMethod("CustomizeVM_Task", new object[] { spec });
      }

      public ManagedObjectReference UpgradeVM_Task(string version)
      {
         return (ManagedObjectReference)InvokeMethod("UpgradeVM_Task", new object[] { version });
      }
   }

   /// <summary>View of a managed object of type <c>VirtualMachineSnapshot</c>.</summary>
   public class VirtualMachineSnapshot : ViewBase
   {
      public VirtualMachineSnapshot(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public VirtualMachineConfigInfo Config { get; set; }

      public ManagedObjectReference Vm { get; set; }

      public ManagedObjectReference RemoveSnapshot_Task(bool removeChildren, bool? consolidate)
      {
         return (ManagedObjectReference)InvokeMethod("RemoveSnapshot_Task", new object[] { removeChildren, consolidate });
      }

      public void RenameSnapshot(string name, string description)
      {
         InvokeMethod("RenameSnapshot", new object[] { name, description });
      }

      public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference host, bool? suppressPowerOn)
      {
         return (ManagedObjectReference)InvokeMethod("RevertToSnapshot_Task", new object[] { host, suppressPowerOn });
      }
   }

   /// <summary>Views of the managed objects that the references beside it name, filled by <see cref="ViewBase.UpdateViewData"/> when a path goes through them.</summary>
   public class HostSystem_LinkedView
   {
      public Network[] Network { get; set; }

      public Datastore[] Datastore { get; set; }

      public VirtualMachine[] Vm { get; set; }
   }

   /// <summary>Views of the managed objects that the references beside it name, filled by <see cref="ViewBase.UpdateViewData"/> when a path goes through them.</summary>
   public class HostConfigManager_LinkedView
   {
      public HostNetworkSystem NetworkSystem { get; set; }

      public HostVsanSystem VsanSystem { get; set; }

      public HostFirewallSystem FirewallSystem { get; set; }

      public HostVirtualNicManager VirtualNicManager { get; set; }
   }

   /// <summary>Views of the managed objects that the references beside it name, filled by <see cref="ViewBase.UpdateViewData"/> when a path goes through them.</summary>
   public class Network_LinkedView
   {
      public HostSystem[] Host { get; set; }

      public VirtualMachine[] Vm { get; set; }
   }
}
