/*
 * Exports each given distributed port group to a file through the switch service and writes each
 * result to the pipeline. All port groups go to the base class as the managed-object list and come
 * back to DoWork. Each port group gets a destination derived by the base class from its name. A
 * failed export is written as a non-terminating error, so the remaining port groups still export.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.IO;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.ViCore.Util10;
using Vds = EvteTo.VimAutomation.Vds;
using IOPath = System.IO.Path;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Interop.V1;
namespace EvteTo.VimAutomation.Vds.Commands
{
  [OutputType(typeof(FileInfo))]
  [Cmdlet(VerbsData.Export, "VDPortGroup", DefaultParameterSetName = DEFAULT_PARAMETER_SET)]
  public class ExportVDPortGroup : ExportCmdletBase
  {
    #region Parameters

    /// <summary>
    /// <para type="description">Distributed Port Group(s) to export</para>
    /// </summary>
    [ValidateNotNullOrEmpty]
    [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0)]
    [ObnArgumentTransformation(typeof(VDPortgroup))]
    [ViParameter(Mandatory = true)]
    public VDPortgroup[] VDPortGroup { get; set; }
    #endregion

    /// <summary>
    /// Every port group is handed to the base class.
    /// </summary>
    protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName,
      out bool isServerParameterObnOnly) {
      parameterName = "PortGroup";
      moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortGroup).ToArray();
      isServerParameterObnOnly = false;
    }

    protected override List<Sdk.Interop.V1.Task.TaskInterop> DoWork(Vds.Interop.V1.VDClient client, List<VIObjectCoreInterop> moList) {
      // Narrows the list to port group interop objects before exporting.
      var portGroupInteropList = CommonUtil.DowncastList<VIObjectCoreInterop, VDPortgroupInterop>(moList);
      foreach (var vdPortgroupInterop in portGroupInteropList) {
        // GetDestination runs outside the try, so an invalid destination throws out of the loop
        // and stops the remaining exports. With -Destination set, that one path is used for each
        // port group.
        var destination = GetDestination(vdPortgroupInterop.Name);
        try {
          // Force is passed on as a bool, together with the optional description.
          var portGroupFileStream = client.VDSwitchService.ExportVDPortGroup(vdPortgroupInterop, destination, (bool)Force, Description);
          WriteObject(portGroupFileStream);
        }
        catch (VimException ex) {
          // VimException failures are written without a connection id.
          MessageHelper.WriteNonTerminatingError(ex);
        }
        catch (Exception ex) {
          // Any other failure is tagged with the client's connection id.
          MessageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
        }
      }
      // Results were already written to the pipeline, so no task list is returned.
      return null;
    }
  }
}
