/*
 * Adds one or more hosts to a distributed switch as a single server task. The switch and hosts
 * both enter the managed-object list so the base class resolves them together, and DoWork
 * separates them again by type. With a switch and at least one host, the user is asked to confirm
 * and the service starts the task. With hosts but no resolved switch, each host gets its own
 * non-terminating error instead. The RunAsync switch feeds the base class through ShouldRunAsync.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.Linq;
using Vds = EvteTo.VimAutomation.Vds;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using resources = EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
  /// <summary>
  /// <para>
  /// The cmdlet is used for adding a VMHost(s) to a distributed switch.
  /// </para>
  /// <example>
  ///   <code>PS C:\> Add-VDSwitchVMHost -VMHost $vmhosts -VDSwitch $vdswitch</code>
  ///   <para>Add all hosts within the variable $vmhosts to the Virtual Distributed Switch defined by the variable $vdswitch</para>
  /// </example>
  /// </summary>
  [Cmdlet(VerbsCommon.Add, "VDSwitchVMHost", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.Medium)]
  [OutputType(typeof(void))]
  public class AddVDSwitchVMHost : VDCmdletBase
  {
    #region Parameters

    /// <summary>
    /// <para type="description">EvteTo distributed switch used in the operation</para>
    /// </summary>
    [ObnArgumentTransformation(typeof(VDSwitch))]
    [Parameter(ValueFromPipeline = true, Mandatory = true)]
    [ViParameter(Mandatory = true)]
    [ValidateNotNullOrEmpty]
    public VDSwitch VDSwitch { get; set; }

    /// <summary>
    /// <para type="description">The added hosts. Host can be managed by other VDS.</para>
    /// </summary>
    [ObnArgumentTransformation(typeof(VMHost))]
    [ValidateNotNullOrEmpty]
    [Parameter(Mandatory = true)]
    [ViParameter(Mandatory = true)]
    public VMHost[] VMHost { get; set; }

    /// <summary>
    /// <para type="description">vCenter Server systems on which the cmdlet runs</para>
    /// </summary>
    [Parameter]
    [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
    public VIServer[] Server { get; set; }
    /// <summary>
    /// For internal purposes only！
    /// </summary>
    [Parameter]
    public SwitchParameter RunAsync { get; set; }

    #endregion Parameters

    /// <summary>
    /// The cast yields false when the RunAsync switch is not given.
    /// </summary>
    protected override bool ShouldRunAsync {
      get {
        return (bool)RunAsync;
      }
    }

    /// <summary>
    /// Puts the switch first, then the hosts, and builds a name string of the supplied parameters:
    /// both give "VDSwitch, VMHost", only hosts give "VMHost". An empty list becomes null rather
    /// than an empty list.
    /// </summary>
    protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName,
                                                         out bool isServerParameterObnOnly) {
      var list = new List<Sdk.Types.V1.VIObjectCore>();
      parameterName = "";
      if (VDSwitch != null) {
        list.Add(VDSwitch);
        parameterName = "VDSwitch";
      }
      if (VMHost != null) {
        list.AddRange(VMHost);
        parameterName += parameterName == "" ? "VMHost" : ", VMHost";
      }
      moList = list.Count == 0 ? null : MoHelper.ConvertToVersion<VIObjectCoreInterop>(list);
      isServerParameterObnOnly = true;
    }

    /// <summary>
    /// The last VDSwitchInterop seen is kept, each VMHostInterop is collected and other types are
    /// ignored. When moList is null, hostInteropList stays null and neither branch below runs, so
    /// an empty list is returned.
    /// </summary>
    protected override List<TaskInterop> DoWork(Vds.Interop.V1.VDClient client, List<VIObjectCoreInterop> moList) {
      var taskInteropList = new List<TaskInterop>();
      VDSwitchInterop vdSwitchInterop = null;
      List<VMHostInterop> hostInteropList = null;
      if (moList != null) {
        hostInteropList = new List<VMHostInterop>();
        foreach (var objectCoreInterop in moList) {
          if (objectCoreInterop is VDSwitchInterop)
            vdSwitchInterop = (VDSwitchInterop)objectCoreInterop;
          else if (objectCoreInterop is VMHostInterop)
            hostInteropList.Add((VMHostInterop)objectCoreInterop);
        }
      }
      try {
        if (vdSwitchInterop != null && !CommonUtil.IsEmpty(hostInteropList)) {
          // The confirmation text lists the host names joined with ", ".
          var action = string.Format(resources.Strings.Vds_AddVDSwitchVMHost_DoWork_ActionMessage, 
            string.Join(", ", hostInteropList.ConvertAll(
              input => input.Name).ToArray()));
          var confirmed = ShouldProcess((vdSwitchInterop).Name, action);
          // Only a confirmed run starts the task and adds it to the returned list.
          if (confirmed)
            taskInteropList.Add(client.VDSwitchService.AddVDSwitchVMHost(vdSwitchInterop, hostInteropList));
        }
        else
          if (!CommonUtil.IsEmpty(hostInteropList)) {
            // Reached when hosts arrived without a switch in moList; each host's error names the
            // host and the VDSwitch parameter's own name, not a resolved switch.
            foreach (var hostInterop in hostInteropList) {
              var hostName = (hostInterop).Name;
              var switchName = (VDSwitch).Name;
              CoreServiceFactory.CoreService.ErrorService
                .ProcessError(ExceptionHelper.NewInvalidArgument("Vds_AddVDSwitchVMHost_DoWork_CannotAddVMHostDifferentServer",
                  "Host", new string[] { hostName, switchName }));
            }
          }
      }
      catch (VimException ex) {
        // Server-side failures go to the error service, so the cmdlet continues.
        CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
      }
      catch (Exception ex) {
        // Any other exception is written as a non-terminating error tagged with the client's
        // connection id.
        MessageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
      }
      // Holds either no task or the single add task.
      return taskInteropList;
    }
  }
}
