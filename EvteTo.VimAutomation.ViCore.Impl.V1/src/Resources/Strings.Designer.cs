using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace EvteTo.VimAutomation.ViCore.Impl.Resources
{
   [DebuggerNonUserCode]
   [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
   internal class Strings
   {
      private static ResourceManager resourceMan;
      private static CultureInfo resourceCulture;

      internal Strings()
      {
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static ResourceManager ResourceManager
      {
         get
         {
            if (object.ReferenceEquals(resourceMan, null))
            {
               ResourceManager temp = new ResourceManager("EvteTo.VimAutomation.ViCore.Impl.Resources.Strings", typeof(Strings).Assembly);
               resourceMan = temp;
            }
            return resourceMan;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static CultureInfo Culture
      {
         get
         {
            return resourceCulture;
         }
         set
         {
            resourceCulture = value;
         }
      }

      internal static string Client20_ClusterImpl_DrsMode_Obsolete
      {
         get
         {
            return ResourceManager.GetString("Client20_ClusterImpl_DrsMode_Obsolete", resourceCulture);
         }
      }

      internal static string Client20_ComputeResourceServiceImpl_ExecuteUpdateClusterOperations_EVCModeNotSupported
      {
         get
         {
            return ResourceManager.GetString("Client20_ComputeResourceServiceImpl_ExecuteUpdateClusterOperations_EVCModeNotSupported", resourceCulture);
         }
      }

      internal static string Client20_ComputeResourceServiceImpl_SetCluster_UnknowDiskClaimMode
      {
         get
         {
            return ResourceManager.GetString("Client20_ComputeResourceServiceImpl_SetCluster_UnknowDiskClaimMode", resourceCulture);
         }
      }

      internal static string Client20_ComputeResourceServiceImpl_UpdateCluster_UpdateFailed
      {
         get
         {
            return ResourceManager.GetString("Client20_ComputeResourceServiceImpl_UpdateCluster_UpdateFailed", resourceCulture);
         }
      }

      internal static string Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_GenericRecommendationAction
      {
         get
         {
            return ResourceManager.GetString("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_GenericRecommendationAction", resourceCulture);
         }
      }

      internal static string Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_MigrationRecommendationAction
      {
         get
         {
            return ResourceManager.GetString("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_MigrationRecommendationAction", resourceCulture);
         }
      }

      internal static string Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_Recommendation
      {
         get
         {
            return ResourceManager.GetString("Client20_StorageServiceImpl_DatastoreEnterMaintenanceMode_Recommendation", resourceCulture);
         }
      }

      internal static string Client20_StorageServiceImpl_DownloadFile_TaskDescription
      {
         get
         {
            return ResourceManager.GetString("Client20_StorageServiceImpl_DownloadFile_TaskDescription", resourceCulture);
         }
      }

      internal static string Client20_SystemManagementServiceImpl_SelectVMotionNic_NotEnabledOnHost
      {
         get
         {
            return ResourceManager.GetString("Client20_SystemManagementServiceImpl_SelectVMotionNic_NotEnabledOnHost", resourceCulture);
         }
      }

      internal static string Client20_VMServiceImpl_NewVM_BothRPAndVAppSpecified
      {
         get
         {
            return ResourceManager.GetString("Client20_VMServiceImpl_NewVM_BothRPAndVAppSpecified", resourceCulture);
         }
      }

      internal static string Client20_VMServiceImpl_TryValidateUniqieVmName_DuplicateName
      {
         get
         {
            return ResourceManager.GetString("Client20_VMServiceImpl_TryValidateUniqieVmName_DuplicateName", resourceCulture);
         }
      }

      internal static string Client20_VMStartPolicyImpl_VirtualMachineId_Obsolete
      {
         get
         {
            return ResourceManager.GetString("Client20_VMStartPolicyImpl_VirtualMachineId_Obsolete", resourceCulture);
         }
      }

      internal static string Client20_VappServiceImpl_NewVApp_NotSupported
      {
         get
         {
            return ResourceManager.GetString("Client20_VappServiceImpl_NewVApp_NotSupported", resourceCulture);
         }
      }

      internal static string Client20_VirtualDeviceServiceImpl_AssertControllerStillExists_ScsiControllerDoesntExist
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualDeviceServiceImpl_AssertControllerStillExists_ScsiControllerDoesntExist", resourceCulture);
         }
      }

      internal static string Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_TransformNotSupported
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualDeviceServiceImpl_MoveVirtualHardDisk_TransformNotSupported", resourceCulture);
         }
      }

      internal static string Client20_VirtualDeviceServiceImpl_ValidateDisks_HardDiskDoesntExist
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualDeviceServiceImpl_ValidateDisks_HardDiskDoesntExist", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotFound", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotSpecified
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_GetNicTeamingPolicy_SwitchNotSpecified", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_GetVirtualSwitch_AllowedTypes
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_GetVirtualSwitch_AllowedTypes", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_HostNotFound
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_HostNotFound", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_SetNicTeamingVirtualSwitchPolicy_SwitchNotFound
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_SetNicTeamingVirtualSwitchPolicy_SwitchNotFound", resourceCulture);
         }
      }

      internal static string Client20_VirtualNetworkServiceImpl_UpdateNetworkConfig_IPv6_WarnThatRestartIsNeeded
      {
         get
         {
            return ResourceManager.GetString("Client20_VirtualNetworkServiceImpl_UpdateNetworkConfig_IPv6_WarnThatRestartIsNeeded", resourceCulture);
         }
      }

      internal static string Client20_VmGuestServiceImpl_CopyGuestFile_OldTools
      {
         get
         {
            return ResourceManager.GetString("Client20_VmGuestServiceImpl_CopyGuestFile_OldTools", resourceCulture);
         }
      }

      internal static string Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools
      {
         get
         {
            return ResourceManager.GetString("Client20_VmGuestServiceImpl_RunScriptInGuest_OldTools", resourceCulture);
         }
      }

      internal static string Client20_VmGuestServiceImpl_RunScriptInGuest_TaskName
      {
         get
         {
            return ResourceManager.GetString("Client20_VmGuestServiceImpl_RunScriptInGuest_TaskName", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_AddVmHost_HostnameRequired
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_AddVmHost_HostnameRequired", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_AddVmHost_UsernameRequired
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_AddVmHost_UsernameRequired", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_CheckClusterHaFeatures_InvalidHaState
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_CheckClusterHaFeatures_InvalidHaState", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidDrsState
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidDrsState", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidVsanState
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_CheckClusterDrsFeatures_InvalidVsanState", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_CustomizeVM_NetworkAdapterCountMismatch
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_CustomizeVM_NetworkAdapterCountMismatch", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_MoveVmHost_DestinationRequired
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_MoveVmHost_DestinationRequired", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_MoveVmHost_InvalidDestination
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_MoveVmHost_InvalidDestination", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_MoveVmHost_LocationRequired
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_MoveVmHost_LocationRequired", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_MoveVmHost_RPNotPartOfCluster", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_NewVirtualSwitch_NumPortObsolete
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_NewVirtualSwitch_NumPortObsolete", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_NoVsanSystem
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_SetVMHostNetworkAdapter_NoVsanSystem", resourceCulture);
         }
      }

      internal static string Client20_VmHostServiceImpl_SetVirtualSwitch_NumPortObsolete
      {
         get
         {
            return ResourceManager.GetString("Client20_VmHostServiceImpl_SetVirtualSwitch_NumPortObsolete", resourceCulture);
         }
      }

      internal static string Client20_VmServiceImpl_NewVM_CannotCreateVM
      {
         get
         {
            return ResourceManager.GetString("Client20_VmServiceImpl_NewVM_CannotCreateVM", resourceCulture);
         }
      }

      internal static string Client20_VmServiceImpl_SetVMQuestion_Question_Not_Found
      {
         get
         {
            return ResourceManager.GetString("Client20_VmServiceImpl_SetVMQuestion_Question_Not_Found", resourceCulture);
         }
      }

      internal static string Client20_VmServiceImpl_SetVMQuestion_Vm_Not_Found
      {
         get
         {
            return ResourceManager.GetString("Client20_VmServiceImpl_SetVMQuestion_Vm_Not_Found", resourceCulture);
         }
      }

      internal static string Core_GetViServer_DoLoginUseCredentialStore_CouldntFindCredentialsForThisUser
      {
         get
         {
            return ResourceManager.GetString("Core_GetViServer_DoLoginUseCredentialStore_CouldntFindCredentialsForThisUser", resourceCulture);
         }
      }

      internal static string Core_GetViServer_DoLoginUseCredentialStore_CouldntFindUserCredentialsInCredentialStore
      {
         get
         {
            return ResourceManager.GetString("Core_GetViServer_DoLoginUseCredentialStore_CouldntFindUserCredentialsInCredentialStore", resourceCulture);
         }
      }

      internal static string RelatedSrmServiceImpl_ConnectSrmServers_NoLinkedSrmServerFound
      {
         get
         {
            return ResourceManager.GetString("RelatedSrmServiceImpl_ConnectSrmServers_NoLinkedSrmServerFound", resourceCulture);
         }
      }

      internal static string Srm_RelatedSrmServiceImpl_NoCredentialsAvailable
      {
         get
         {
            return ResourceManager.GetString("Srm_RelatedSrmServiceImpl_NoCredentialsAvailable", resourceCulture);
         }
      }

      internal static string ViCore_ClientManager_ClientNotFound
      {
         get
         {
            return ResourceManager.GetString("ViCore_ClientManager_ClientNotFound", resourceCulture);
         }
      }

      internal static string ViCore_ClientManager_Login_UserPass_NoUser
      {
         get
         {
            return ResourceManager.GetString("ViCore_ClientManager_Login_UserPass_NoUser", resourceCulture);
         }
      }

      internal static string ViCore_ClientPropertyNotSupported
      {
         get
         {
            return ResourceManager.GetString("ViCore_ClientPropertyNotSupported", resourceCulture);
         }
      }

      internal static string ViCore_ComputeResourceServiceImpl_SetCluster_TaskName
      {
         get
         {
            return ResourceManager.GetString("ViCore_ComputeResourceServiceImpl_SetCluster_TaskName", resourceCulture);
         }
      }

      internal static string ViCore_ConnectivityServiceImpl_GetSetting_NoSettingReturned
      {
         get
         {
            return ResourceManager.GetString("ViCore_ConnectivityServiceImpl_GetSetting_NoSettingReturned", resourceCulture);
         }
      }

      internal static string ViCore_DrsRuleImpl_ClusterId_Obsolete
      {
         get
         {
            return ResourceManager.GetString("ViCore_DrsRuleImpl_ClusterId_Obsolete", resourceCulture);
         }
      }

      internal static string ViCore_DrsRuleImpl_ClusterUid_Obsolete
      {
         get
         {
            return ResourceManager.GetString("ViCore_DrsRuleImpl_ClusterUid_Obsolete", resourceCulture);
         }
      }

      internal static string ViCore_DrsVMAntiAffinityRuleImpl_KeepTogether_Obsolete
      {
         get
         {
            return ResourceManager.GetString("ViCore_DrsVMAntiAffinityRuleImpl_KeepTogether_Obsolete", resourceCulture);
         }
      }

      internal static string ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsRegistration
      {
         get
         {
            return ResourceManager.GetString("ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsRegistration", resourceCulture);
         }
      }

      internal static string ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsUrl
      {
         get
         {
            return ResourceManager.GetString("ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsUrl", resourceCulture);
         }
      }

      internal static string ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoLookupServiceUri
      {
         get
         {
            return ResourceManager.GetString("ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoLookupServiceUri", resourceCulture);
         }
      }

      internal static string ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoVcRegistration
      {
         get
         {
            return ResourceManager.GetString("ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoVcRegistration", resourceCulture);
         }
      }

      internal static string ViCore_Login_CredentialNotFound
      {
         get
         {
            return ResourceManager.GetString("ViCore_Login_CredentialNotFound", resourceCulture);
         }
      }

      internal static string ViCore_RunScriptInGuestHelper_UnknownOS
      {
         get
         {
            return ResourceManager.GetString("ViCore_RunScriptInGuestHelper_UnknownOS", resourceCulture);
         }
      }

      internal static string ViCore_ServerLoginHelper_Sspi_Failed_Message
      {
         get
         {
            return ResourceManager.GetString("ViCore_ServerLoginHelper_Sspi_Failed_Message", resourceCulture);
         }
      }

      internal static string ViCore_ServerLoginHelper_Sspi_Started
      {
         get
         {
            return ResourceManager.GetString("ViCore_ServerLoginHelper_Sspi_Started", resourceCulture);
         }
      }

      internal static string ViCore_ServerLoginHelper_Sspi_Succeeded_Message
      {
         get
         {
            return ResourceManager.GetString("ViCore_ServerLoginHelper_Sspi_Succeeded_Message", resourceCulture);
         }
      }

      internal static string ViCore_VirtualDeviceServiceImpl_MoveHardDisk_InvalidDiskId
      {
         get
         {
            return ResourceManager.GetString("ViCore_VirtualDeviceServiceImpl_MoveHardDisk_InvalidDiskId", resourceCulture);
         }
      }

      internal static string ViCore_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_AdapterNotAdded
      {
         get
         {
            return ResourceManager.GetString("ViCore_VirtualNetworkServiceImpl_RemoveVirtualSwitchPhysicalNetworkAdapter_AdapterNotAdded", resourceCulture);
         }
      }
   }
}
