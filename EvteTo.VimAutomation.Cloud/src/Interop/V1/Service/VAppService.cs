using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// vApps: creation, lookup, power operations, leases and start policy. The operations that
   /// run on the server return the task; its result is the vApp (or VM) concerned.
   /// </summary>
   public interface VAppService
   {
      /// <summary>
      /// The vApps whose name matches one of the patterns, of the given organizations,
      /// organization networks, organization vDCs and owners, with one of the given statuses; a
      /// null filter does not restrict.
      /// </summary>
      IEnumerable<CIVAppInterop> GetCloudVApp(string[] name, OrgInterop[] organization, OrgNetworkBaseInterop[] orgNetwork,
         OrgVdcInterop[] orgVdc, CIUserInterop[] owner, CIVAppStatus[] status);

      /// <summary>
      /// The vApps with the given ids.
      /// </summary>
      IEnumerable<CIVAppInterop> GetCloudVApp(string[] idFilter);

      /// <summary>
      /// The vApp with the given id; throws when there is none.
      /// </summary>
      CIVAppInterop GetCloudVAppById(string id);

      /// <summary>
      /// Imports a VM of a VI server registered with the cloud server as a new vApp.
      /// </summary>
      TaskInterop ImportVmAsVApp(VirtualMachineInterop vm, string computerName, string description, string name, string vmName, bool noCopy,
         OrgVdcInterop organizationVdc, bool runAsync);

      /// <summary>
      /// Imports a VM of a VI server registered with the cloud server into an existing vApp.
      /// </summary>
      TaskInterop ImportVmIntoVApp(VirtualMachineInterop vm, string vmName, CIVAppInterop vApp, string computerName, bool noCopy, bool runAsync);

      /// <summary>
      /// Copies the vApp into the organization vDC (the vApp's own when null) under a new name.
      /// </summary>
      TaskInterop CloneVApp(CIVAppInterop vApp, OrgVdc orgVdc, string name, string description, TimeSpan? runtimeLease, TimeSpan? storageLease);

      /// <summary>
      /// Renames the vApp, changes its description or gives it to another owner; a null value is
      /// left unchanged.
      /// </summary>
      TaskInterop ModifyVApp(CIVAppInterop vApp, string name, string description, CIUserInterop owner);

      /// <summary>
      /// Discards the suspended state of the vApp.
      /// </summary>
      TaskInterop DiscardSuspendedState(CIVAppInterop vApp);

      /// <summary>
      /// Changes the runtime or storage lease of the vApp (a null value is left unchanged) and
      /// returns the vApp as it is afterwards.
      /// </summary>
      CIVAppInterop ModifyLease(CIVAppInterop vApp, TimeSpan? runtimeLease, TimeSpan? storageLease);

      /// <summary>
      /// Deletes the vApp.
      /// </summary>
      TaskInterop RemoveVApp(CIVApp VApp);

      /// <summary>
      /// Creates an empty vApp in the organization vDC. A zero lease means no lease.
      /// </summary>
      TaskInterop NewVApp(string name, OrgVdcInterop orgVdc, string description, TimeSpan? runtimeLease, TimeSpan? storageLease);

      /// <summary>
      /// Creates a vApp from the template in the organization vDC (the template's own when null).
      /// A zero lease means no lease.
      /// </summary>
      TaskInterop NewVAppFromTemplate(string name, OrgVdc orgVdc, CIVAppTemplate vAppTemplate, string description, TimeSpan? runtimeLease,
         TimeSpan? storageLease);

      /// <summary>
      /// The start rules of the given VMs, or of all the VMs of the given vApps.
      /// </summary>
      IEnumerable<CIVAppStartRuleInterop> GetStartPolicy(CIVAppInterop[] vAppList, CIVMInterop[] vmList);

      /// <summary>
      /// Changes the start rule of one VM; a null value is left unchanged.
      /// </summary>
      TaskInterop SetStartPolicy(CIVAppStartRuleInterop vAppStartPolicy, ushort? group, CIVMStartAction? startAction, ushort? startDelaySecs,
         CIVMStopAction? stopAction, ushort? stopDelaySecs);

      TaskInterop StartVapp(CIVAppInterop vapp);

      TaskInterop StopVapp(CIVAppInterop vapp);

      TaskInterop RestartVapp(CIVAppInterop vapp);

      TaskInterop RestartVappGuest(CIVAppInterop vapp);

      TaskInterop StopVappGuest(CIVAppInterop vapp);

      TaskInterop SuspendVapp(CIVAppInterop vapp);

      /// <summary>
      /// Adds a VM made from the VM template to the vApp.
      /// </summary>
      TaskInterop NewCIVM(string name, string computerName, CIVAppInterop vApp, CIVMTemplateInterop vmTemplate);
   }
}
