/*
 * Adds the given host physical NICs to a distributed switch through the switch service, and can
 * pass host virtual NICs and port groups in the same call. Parameter checks run in two stages. The
 * begin-processing override checks counts and that all NICs share one host before the switch is
 * resolved. DoWork then checks that every object uses the switch's client and that the port groups
 * belong to that switch. Only the switch enters the managed-object list, so DoWork finds it at
 * moList[0]; server errors go to the error service and no task list is returned.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Collections.Generic;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using PhysicalNic = EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic.PhysicalNic;
using HostVirtualNic = EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic.HostVirtualNic;
using SharedParameterHelper = EvteTo.VimAutomation.ViCore.Util10Ps.SharedParameterHelper;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
  /// <summary>
  /// Adds physical NICs of one or more hosts to a distributed switch, optionally moving one host's
  /// virtual NICs onto port groups of the same switch. High confirm impact makes the call prompt by
  /// default.
  /// </summary>
  [Cmdlet(VerbsCommon.Add, "VDSwitchPhysicalNetworkAdapter", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
  [OutputType(typeof(void))]
  public class AddVDSwitchPhysicalNetworkAdapter : VDCmdletBase
  {
    #region Parameters

    /// <summary>
    /// <para type="description">Physical NIC(s) on the host of a Distributed Switch.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0)]
    [ValidateNotNullOrEmpty]
    [Alias("VMHostNetworkAdapter")]
    public PhysicalNic[] VMHostPhysicalNic { get; set; }

    /// <summary>
    /// <para type="description">Distributed Switch to which the host network adapter belongs</para>
    /// </summary>
    [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 1)]
    [ObnArgumentTransformation(typeof(DistributedSwitch))]
    [ValidateNotNullOrEmpty]
    [ViParameter(Mandatory = true)]
    public DistributedSwitch DistributedSwitch { get; set; }

    /// <summary>
    /// <para type="description">Anchor Distributed Port Group needed for distributed virtual NIC migration on the host of a Distributed Switch</para>
    /// </summary>
    [ObnArgumentTransformation(typeof(VDPortgroup), ContextPrincipalName = "DistributedSwitch")]
    [ValidateNotNullOrEmpty]
    [Parameter]
    public VDPortgroup[] VirtualNicPortgroup { get; set; }

    /// <summary>
    /// <para type="description">Virtual NIC(s) on the host of a Distributed Switch</para>
    /// </summary>
    [Parameter]
    [ValidateNotNullOrEmpty]
    public HostVirtualNic[] VMHostVirtualNic { get; set; }

    /// <summary>
    /// <para type="description">vCenter Server systems on which the cmdlet runs</para>
    /// </summary>
    [Parameter]
    [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
    public VIServer[] Server { get; set; }

    #endregion Parameters

    /// <summary>
    /// Virtual NICs require a fitting set of port groups and a single host for all NICs, while port
    /// groups given without any virtual NIC are rejected at once; with neither parameter given,
    /// only the base checks apply.
    /// </summary>
    protected override void TryValidateParameterList_OnBeginProcessing() {
      // Base checks run first, so their errors surface before this cmdlet's own.
      base.TryValidateParameterList_OnBeginProcessing();
      if (!CommonUtil.IsEmpty(VMHostVirtualNic)) {
        ValidateVirtualNicPortGroupsCount();
        ValidateAllNicsBelongToOneHost();
      }
      else
        if (!CommonUtil.IsEmpty(VirtualNicPortgroup)) {
          throw ExceptionHelper.NewInvalidArgument("Vds_AddVDSwitchPhysicalNetworkAdapter_TryValidateParameterList_OnBeginProcessing_VirtualNicsMissing", "VMHostVirtualNic", new string[0]);
        }
    }

    /// <summary>
    /// Asserts that each port group, virtual NIC and physical NIC uses the same client as the
    /// switch, so objects from another server connection fail here. The optional arrays are skipped
    /// when null, while the mandatory physical NICs are always checked.
    /// </summary>
    private void ValidateAllObjectsBelongToTheSameServer() {
      var switchInterop = MoHelper.ConvertToVersion<DistributedSwitchInterop>(DistributedSwitch);
      if (VirtualNicPortgroup != null)
        foreach (var portGroupInterop in MoHelper.ConvertToVersion<VDPortgroupInterop>(VirtualNicPortgroup))
          SharedParameterHelper.AssertSameClient(portGroupInterop, switchInterop.Client);
      if (VMHostVirtualNic != null)
        foreach (var nicInterop in MoHelper.ConvertToVersion<HostVirtualNicInterop>(VMHostVirtualNic))
          SharedParameterHelper.AssertSameClient(nicInterop, nicInterop.Name, switchInterop.Client);
      foreach (var physicalNicInterop in MoHelper.ConvertToVersion<PhysicalNicInterop>(VMHostPhysicalNic))
        SharedParameterHelper.AssertSameClient(physicalNicInterop, physicalNicInterop.Name, switchInterop.Client);
    }

    /// <summary>
    /// Throws on the first port group whose switch Id differs from the given switch's Id, naming
    /// that port group and the switch; an empty list passes.
    /// </summary>
    private void ValidateAllPortgroupsBelongToVDSwitch(
        IList<VDPortgroup> vdPortgroups,
        DistributedSwitchInterop distributedSwitch) {
      foreach (var portgroup in vdPortgroups) {
        if (portgroup.VDSwitch.Id != distributedSwitch.Id) {
          var portgroupName = portgroup.Name;
          var switchName = distributedSwitch.Name;
          throw ExceptionHelper.NewInvalidArgument("Vds_AddVDSwitchPhysicalNetworkAdapter_ValidateAllPortgroupsBelongToVDSwitch_PortFromDifferentSwitch", "VirtualNicPortgroup", new string[] {
            portgroupName,
            switchName
          });
        }
      }
    }

    /// <summary>
    /// Takes the first physical NIC's host Id as the reference; index 0 exists because the
    /// parameter is mandatory and validated not empty. The virtual NIC loop runs only if every
    /// physical NIC matched. For example, physical NICs on host A and A with a virtual NIC on host
    /// B raise one error naming both parameters.
    /// </summary>
    private void ValidateAllNicsBelongToOneHost() {
      var hostId = VMHostPhysicalNic[0].VMHostId;
      var allOnOneHost = true;
      foreach (var physicalNic in VMHostPhysicalNic) {
        if (physicalNic.VMHostId != hostId) {
          allOnOneHost = false;
          break;
        }
      }

      if (allOnOneHost) {
        foreach (var hostVirtualNic in VMHostVirtualNic) {
          if (hostVirtualNic.VMHostId != hostId) {
            allOnOneHost = false;
            break;
          }
        }
      }

      if (!allOnOneHost) {
        throw ExceptionHelper.NewInvalidArgument("Vds_AddVDSwitchPhysicalNetworkAdapter_ValidateAllNicsBelongToOneHost_AllNicsShouldBelongToSingleHost", "VMHostPhysicalNic/VMHostVirtualNic", new string[0]);
      }
    }

    /// <summary>
    /// Port groups are required whenever virtual NICs are given, and their count must equal the
    /// virtual NIC count or be exactly one, since &amp;&amp; binds tighter than ||. With 3 virtual
    /// NICs, 3 or 1 port groups pass and 2 fail.
    /// </summary>
    private void ValidateVirtualNicPortGroupsCount() {
      if (CommonUtil.IsEmpty(VirtualNicPortgroup) || VMHostVirtualNic.Length != VirtualNicPortgroup.Length && VirtualNicPortgroup.Length != 1)
        throw ExceptionHelper.NewInvalidArgument("Vds_AddVDSwitchPhysicalNetworkAdapter_ValidateVirtualNicPortGroups_PortGroupsCountDoesntMatch", "VirtualNicPortgroup", new string[0]);
    }

    /// <summary>
    /// Only the switch goes into the managed-object list, which is why DoWork reads it from
    /// moList[0] and validates the other parameters on its own.
    /// </summary>
    protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly) {
      moList = new List<VIObjectCoreInterop>();
      moList.Add(MoHelper.ConvertToVersion<VIObjectCoreInterop>(DistributedSwitch));
      parameterName = "DistributedSwitch";
      isServerParameterObnOnly = true;
    }

    protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList) {
      var distributedSwitch = (DistributedSwitchInterop) moList[0];
      // Server membership is checked against the switch parameter's client before anything is
      // sent.
      ValidateAllObjectsBelongToTheSameServer();
      // Port group ownership is only checked when port groups were given.
      if (CommonUtil.HasValue(VirtualNicPortgroup))
        ValidateAllPortgroupsBelongToVDSwitch(VirtualNicPortgroup, 
          distributedSwitch);
      var switchName = distributedSwitch.Name;
      // Builds the confirmation text from the physical NIC names joined by commas with no space,
      // e.g. "vmnic1,vmnic2", inserted into the resource format.
      var action = string.Format(Strings.Vds_AddVDSwitchPhysicalNetworkAdapter_Action, 
        string.Join(",", Array.ConvertAll(VMHostPhysicalNic, 
          input => ((PhysicalNic)input).Name)));
      // When the user declines or -WhatIf is given, nothing is sent to the server.
      if (ShouldProcess(switchName, action))
      {
        try
        {
          // One service call carries all physical NICs, the optional virtual NICs and port groups,
          // and the resolved switch.
          client.VDSwitchService.AddVDSwitchPhysicalNetworkAdapter(
            MoHelper.ConvertToVersion<PhysicalNicInterop>(
              (IEnumerable)VMHostPhysicalNic),
            MoHelper.ConvertToVersion<HostVirtualNicInterop>((IEnumerable)VMHostVirtualNic),
            MoHelper.ConvertToVersion<VDPortgroupInterop>(VirtualNicPortgroup), 
            distributedSwitch);
        }
        catch (VimException ex)
        {
          // A VimException is reported through the error service instead of propagating; other
          // exception types are not caught here.
          CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
        }
      }
      // The service call's result is not used and no task list is returned.
      return null;
    }
  }
}
