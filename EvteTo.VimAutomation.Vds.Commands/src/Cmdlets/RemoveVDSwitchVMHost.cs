using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Deletes vSphere Distributed Switch hosts.</para>
   /// <para type="description">The Remove-VDSwitchVMHost cmdlet deletes
   /// vSphere Distributed Switch hosts.</para>
   /// </summary>
   /// <example>
   /// <para>
   /// <maml:title>Deleting VMHosts from VDSwitch</maml:title>
   /// <maml:introduction>Run the following PowerCLI command to delete two VMHosts from a VDSwtich:</maml:introduction>
   /// <dev:code>PS> Remove-VDSwitchVMHost -VDSwitch dvSwitch1 -VMHost esx01.mydomain.com,esx02.mydomain.com</dev:code>
   /// </para>
   /// </example>
   [OutputType(typeof(void))]
   [Cmdlet(VerbsCommon.Remove, "VDSwitchVMHost", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
   public class RemoveVDSwitchVMHost : VDCmdletBase
   {
      #region Cmdlet Parameters

      /// <summary>
      /// <para type="description">Specifies the VDSwitch objects from which you want to remove VMHosts.</para>
      /// </summary>
      [ValidateNotNullOrEmpty, ObnArgumentTransformation(typeof(VDSwitch))]
      [Parameter(ValueFromPipeline = true, Mandatory = true)]
      [ViParameter(Mandatory = true)]
      public VDSwitch VDSwitch { get; set; }

      /// <summary>
      /// <para type="description">Specifies the VMHost objects that you want to remove from the VDSwitch.</para>
      /// </summary>
      [ValidateNotNullOrEmpty, ObnArgumentTransformation(typeof(VMHost))]
      [ViParameter(Mandatory = true)]
      [Parameter(Mandatory = true)]
      public VMHost[] VMHost { get; set; }

      /// <summary>
      /// <para type="description">Specifies the target server on which you want to execute the cmdlet. 
      /// If you don't specify any servers, the cmdlet uses the default servers. For more information about 
      /// default servers, see the description of Connect-VIServer.</para>
      /// </summary>
      [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
      [Parameter]
      public VIServer[] Server { get; set; }

      /// <summary>
      /// <para type="description">Runs the task asynchronously.</para>
      /// </summary>
      [Parameter]
      public SwitchParameter RunAsync { get; set; }
      /// <summary>
      /// RunAsync is what makes the base class decide whether to wait for the returned tasks.
      /// </summary>
      protected override bool ShouldRunAsync { get { return RunAsync; } }

      #endregion

      #region Overrided methods
      /// <summary>
      /// The switch and the hosts are merged into one list so the base class can resolve them
      /// against a single server.
      /// </summary>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         var commandParameters = new List<VIObjectCore>();
         parameterName = "";

         if (VDSwitch != null)
         {
            commandParameters.Add(VDSwitch);
            parameterName = "VDSwitch";
         }

         if (VMHost != null)
         {
            commandParameters.AddRange(VMHost);
            // This builds "VDSwitch, VMHost" when both are bound, so error messages name every
            // parameter that supplied objects.
            parameterName += (parameterName == "") ? "VMHost" : ", VMHost";
         }

         // An empty list becomes null, and DoWork then has no switch or hosts to work on.
         moList = commandParameters.Count == 0 ? null : MoHelper.ConvertToVersion<VIObjectCoreInterop>(commandParameters);
         isServerParameterObnOnly = true;
      }

      /// <summary>
      /// Removes all the given hosts from the switch in one call, which returns a single task.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         var tasksList = new List<TaskInterop>();

         VDSwitchInterop vDSwitchInterop = null;
         List<VMHostInterop> vMHostList = null;

         // Prepare parameters
         if (moList != null)
         {
            // This list is created only when moList is not null, and the IsEmpty checks below read
            // it.
            vMHostList = new List<VMHostInterop>();

            foreach (var obj in moList)
            {
               // When more than one switch object arrives, the last one in the list wins.
               if (obj is VDSwitchInterop)
                  vDSwitchInterop = (VDSwitchInterop)obj;
               else if (obj is VMHostInterop)
                  vMHostList.Add((VMHostInterop)obj);
            }
         }

         // Execute operation
         {
            try
            {
               // Only one task is queued per switch, and only after a single prompt that lists
               // every host name.
               if (vDSwitchInterop != null && !vMHostList.IsEmpty())
               {
                  // Example: hosts esx01 and esx02 give the list "esx01, esx02" in the message.
                  string actionMessage = string.Format(Strings.Vds_RemoveVDSwitchVMHost_DoWork_ActionMessage, string.Join(", ", vMHostList.ConvertAll(input => input.Name).ToArray()));
                  bool shouldProcess = ShouldProcess(vDSwitchInterop.Name, actionMessage);

                  if (shouldProcess)
                  {
                     tasksList.Add(client.VDSwitchService.RemoveVDSwtichVMHost(vDSwitchInterop, vMHostList));
                  }
               }
               else if (!vMHostList.IsEmpty())
               {
                  // With hosts but no resolved switch, each host gets its own invalid-argument
                  // error and nothing is removed.
                  foreach (VMHostInterop vmHost in vMHostList)
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(
                        ExceptionHelper.NewInvalidArgument(
                        "Vds_RemoveVDSwitchVMHost_DoWork_VMHostNotAMember",
                        "Host",
                        vmHost.Name,
                        VDSwitch.Name));
                  }
               }
            }
            catch (VimException vimException)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }
            catch (Exception exception)
            {
               // Any exception that is not a VimException is written as non-terminating against
               // this connection.
               MessageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
            }

            // With RunAsync set, the base class can return these tasks instead of waiting for
            // them.
            return tasksList;
         }
      }

      #endregion
   }
}
