using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using Strings = EvteTo.VimAutomation.Vds.Commands.Resources.Strings;
using VIObject = EvteTo.VimAutomation.Sdk.Types.V1.VIObject;
using ViCoreTypesV1VIServer = EvteTo.VimAutomation.ViCore.Types.V1.VIServer;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Deletes a distributed port group</para>
   /// <para type="description">The Remove-VDPortGroup cmdlet deletes specified distributed port group(s).</para>
   /// <para type="link">New-VDPortGroup</para>
   /// <para type="link">Get-VDPortGroup</para>
   /// <para type="link">Set-VDPortGroup</para>
   /// <example>
   ///    <para>-------- EXAMPLE 1 --------</para>
   ///    <para>PS C:\> Get-VDPortGroup -Server $testServer -Name dpg1 | Remove-VDPortGroup</para>
   ///    <para>Removes the distributed port group named dpg1 from the distributed switch to which it is attached.</para>
   /// </example>
   /// </summary>
   [OutputType(typeof(void))]
   [Cmdlet(VerbsCommon.Remove, "VDPortGroup", ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
   public class RemoveVDPortGroup : VDCmdletBase
   {
      #region parameters

      /// <summary>
      /// Gets or sets the value of the Server parameter. Server parameter is used to query instance of the VMcmdlet.
      /// </summary>
      private EvteTo.VimAutomation.ViCore.Types.V1.VIServer[] _server;

      /// <summary>
      /// <para type="description">Specifies the distributed port groups that are to be deleted.</para>
      /// </summary>
      [ViParameter(Mandatory = true)]
      [Parameter(ValueFromPipeline = true, Position = 0)]
      [ObnArgumentTransformation(typeof(VDPortgroup))]
      [ValidateNotNullOrEmpty]
      public VDPortgroup[] VDPortGroup { get; set; }

      /// <summary>
      /// <para type="description">Indicates that cmdlet should run asynchronously. When specified, the cmdlet immediately returns a reference to the task.</para>
      /// </summary>
      [Parameter]
      public SwitchParameter RunAsync { get; set; }
      #endregion

      #region parameters for optional Server

      /// <summary>
      /// <para type="description">
      /// Specifies the vCenter Server systems on which you want to run the cmdlet. 
      /// If no value is passed to this parameter, the command runs on the default servers.  
      /// For more information about default servers, type "Get-Help about_Default_Servers".
      /// </para>
      /// </summary>
      [Parameter]
      [ObnArgumentTransformation(typeof(EvteTo.VimAutomation.ViCore.Types.V1.VIServer), Critical = true)]
      public EvteTo.VimAutomation.ViCore.Types.V1.VIServer[] Server
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            // Null when -Server was not given; the parameter help says the default servers are
            // used then.
            return _server;
         }
         set
         {
            _server = value;
         }
      }
      #endregion

      #region Overrides

      /// <summary>
      /// Gets a value indicating whether this instance should run
      /// asynchronously.
      /// </summary>
      protected override bool ShouldRunAsync { get { return (bool)RunAsync; } }

      /// <summary>
      /// Base class implementation of GetMoListFromCmdletParameter API
      /// </summary>
      /// <param name="moList">the moreObject corresponding to
      /// the distributed port group</param>
      /// <param name="parameterName">name of the parameters
      /// associated with the cmdlet</param>
      /// <param name="isServerParameterObnOnly">true if the cmdlet
      /// uses the server parameter to obtain morObject,otherwise false.</param>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // Port groups given by name are turned into objects by the argument transformation before
         // this point, so the list holds interop objects.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortGroup);
         parameterName = "VDPortGroup";
         // The port group objects already name their server, so Server is not used to look them
         // up.
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Perform the actual work required to complete the cmdlet operation.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      /// <returns>
      /// Returns list of TaskInterop.
      /// </returns>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         var tasks = new List<TaskInterop>();
         // The cast needs elements of type VDPortgroupInterop, which is what converting
         // VDPortGroup produces.
         foreach (VDPortgroupInterop pgInterop in moList)
         {
            // The port group name goes into the prompt so that each deletion is confirmed on its
            // own.
            var prompt = string.Format(Strings.Vds_RemoveVDPortGroup_DoWork_ActionMessage, ((VIObject)pgInterop).Name);
            var processTarget = prompt;
            var processAction = Strings.Vds_RemoveVDPortGroup_DoWork_ActionCaption;
            // ConfirmImpact is High, so this prompts by default; a "no" skips only this port
            // group.
            var shouldProcessReturn = ShouldProcess(processTarget, prompt, processAction);
            if (shouldProcessReturn)
            {
               try
               {
                  // The removal task is collected instead of awaited here, so -RunAsync can hand
                  // it back right away.
                  tasks.Add(client.VDPortgroupService.RemoveVDPortGroup(pgInterop));
               }
               catch (VimException.VimException vex)
               {
                  // If a removal fails, no task is added for it, and the other port groups still
                  // run.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
               }
               catch (Exception ex)
               {
                  _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
               }
            }
         }
         // Holds only the removals that were confirmed and started; it is empty when every one was
         // declined or failed.
         return (tasks);
      }
      #endregion
   }
}
