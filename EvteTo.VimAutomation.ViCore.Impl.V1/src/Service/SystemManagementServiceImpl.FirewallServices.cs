namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
   using EvteTo.VimAutomation.Sdk.Util10Ps;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Profile;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Types.V1.Host;
   using EvteTo.VimAutomation.ViCore.Util10.Task;
   using Vim = EvteTo.Vim;

   public partial class SystemManagementServiceImpl
   {
      /// <summary>
      /// The advanced settings that hold the syslog server of hosts older than API 5.0.
      /// </summary>
      private const string SYSLOG_HOST_NAME = "Syslog.Remote.Hostname";
      private const string SYSLOG_HOST_PORT = "Syslog.Remote.Port";

      /// <summary>
      /// The esxcli namespace that reads and writes the syslog configuration of a host.
      /// </summary>
      private const string ESXCLI_SYSLOG_CONFIG_ID = "vim.EsxCLI.system.syslog.config";

      /// <summary>
      /// The firewall exceptions of the host whose names match nameFilters.
      /// </summary>
      public List<VMHostFirewallException> GetVMHostFirewallExceptions(VMHostInterop host, string[] nameFilters)
      {
         return GetFirewallExceptions(host, GetFirewallInfo(host.Id), nameFilters, null, null);
      }

      /// <summary>
      /// The services (daemons) of the host with their running state.
      /// </summary>
      public HostServiceInterop[] GetVMHostService(VMHostInterop host)
      {
         var hostSystem = new Vim.HostSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(host.Id));
         try
         {
            hostSystem.UpdateViewData("config.service");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_GetFirewallInfo_UpdateDefaultPolicyError", ex);
         }
         var services = hostSystem.Config == null || hostSystem.Config.Service == null ? null : hostSystem.Config.Service.Service;
         return (services ?? new Vim.HostService[0]).Select(s => (HostServiceInterop)new HostServiceData(s.Key, s.Running)).ToArray();
      }

      private sealed class HostServiceData : HostServiceInterop
      {
         public HostServiceData(string key, bool running)
         {
            Key = key;
            Running = running;
         }

         public string Key { get; private set; }

         public bool Running { get; private set; }
      }

      /// <summary>
      /// Installs the updates at the given locations on the host, one after the other; the result
      /// is the status of each as a scan after the install reports it.
      /// </summary>
      public EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop InstallVMHostPatch40(VMHostInterop host, IEnumerable<string> updateLocationList)
      {
         return ClientSideTaskImpl.Run(null, null, (ClientSideTask task, object taskResult) =>
         {
            var hostPatchManager = GetHostPatchManagerByHostId(host.Id);
            var statusList = new List<Vim.HostPatchManagerStatus>();
            foreach (var location in updateLocationList)
            {
               var locator = new Vim.HostPatchManagerLocator { Url = location };
               var updateId = System.IO.Path.GetFileNameWithoutExtension(location);
               try
               {
                  hostPatchManager.InstallHostPatch(locator, updateId, false);
                  statusList.AddRange(hostPatchManager.ScanHostPatch(locator, new[] { updateId }));
               }
               catch (Exception ex)
               {
                  task.NonTerminatingErrorList.Add(_client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_InstallVMHostPatch25_ViError", ex));
               }
            }
            return GetHostPatchResultList(host.Id, statusList);
         });
      }

      private Vim.HostProfileManager TryGetHostProfileManager()
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         if (viNetClient.ServiceContent.HostProfileManager == null)
         {
            throw EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument("Client20_SystemManagementServiceImpl_TryGetHostProfileManager_NotFound", "HostProfileManager");
         }
         return new Vim.HostProfileManager(viNetClient, viNetClient.ServiceContent.HostProfileManager);
      }

      private IEnumerable<Vim.ManagedObjectReference> GetProfileListByProfileManager(Vim.HostProfileManager profileManager)
      {
         try
         {
            profileManager.UpdateViewData("profile");
         }
         catch (Exception e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_GetProfileListByEntityList_ViError", e);
         }
         return profileManager.Profile ?? new Vim.ManagedObjectReference[0];
      }

      /// <summary>
      /// A lazy profile for a host profile reference; null for a reference of another type.
      /// </summary>
      private VMHostProfileInterop CreateProfileByMoRef(Vim.ManagedObjectReference moRef)
      {
         if (moRef == null || moRef.Type != "HostProfile")
         {
            return null;
         }
         return new VMHostProfileImpl(DistinguishedName.AppendRdn(_client.ConnectionId, "VMHostProfile", InteropHelper.ConvertToStringId(moRef)));
      }

      /// <summary>
      /// Whether the profile passes every given filter: names and descriptions as wildcards, ids
      /// exactly, and its reference host among the hosts.
      /// </summary>
      private static bool MatchProfileList(VMHostProfileInterop profile, IList<string> name, ICollection<string> id, IList<string> description, IList<VMHostInterop> referenceHostList)
      {
         var impl = (VMHostProfileImpl)profile;
         return (name == null || name.Count == 0 || name.MatchAny(profile.Name))
            && (id == null || id.Count == 0 || id.Contains(profile.Id))
            && (description == null || description.Count == 0 || description.MatchAny(impl.Description ?? string.Empty))
            && (referenceHostList == null || referenceHostList.Count == 0 || referenceHostList.Any(h => h.Id == impl.ReferenceHostId));
      }
   }
}
