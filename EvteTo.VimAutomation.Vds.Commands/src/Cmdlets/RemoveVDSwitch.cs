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
   /// <para type="synopsis">Deletes a distributed switch</para>
   /// <para type="description">The Remove-VDSwitch cmdlet deletes specified distributed switch(es).</para>
   /// <example>
   ///    <para>-------- EXAMPLE 1 --------</para>
   ///    <para>PS C:\> Get-VDSwitch -Server $testServer -Name vds1 | Remove-VDSwitch</para>
   ///    <para>Removes the distributed switch named vds1.</para>
   /// </example>
   /// </summary>
   [OutputType(typeof(void))]
   [Cmdlet(VerbsCommon.Remove, "VDSwitch", ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
   public class RemoveVDSwitch : VDCmdletBase
   {
      #region parameters

      /// <summary>
      /// Gets or sets the value of the Server parameter. 
      /// Server parameter is used to query instance of the VMcmdlet.
      /// </summary>
      private EvteTo.VimAutomation.ViCore.Types.V1.VIServer[] _server;

      /// <summary>
      /// <para type="description">Specifies the distributed switches that are to be deleted.</para>
      /// </summary>
      [ValidateNotNullOrEmpty]
      [ViParameter(Mandatory = true)]
      [ObnArgumentTransformation(typeof(VDSwitch))]
      [Parameter(ValueFromPipeline = true, Position = 0)]
      public VDSwitch[] VDSwitch { get; set; }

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
      [ObnArgumentTransformation(typeof(EvteTo.VimAutomation.ViCore.Types.V1.VIServer), Critical = true)]
      [Parameter]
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
      /// <param name="moList">the moreObject corresponding to the 
      /// distibuted switch</param>
      /// <param name="parameterName">name of the parameters associated with 
      /// the cmdlet</param>
      /// <param name="isServerParameterObnOnly">true if the cmdlet uses the 
      /// server parameter to obtain morObject, otherwise false.</param>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // Switches given by name are resolved through the argument transformation, so the
         // elements can be cast to VDSwitchInterop.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch);
         parameterName = "VDSwitch";
         // Each switch object carries its own server, so Server takes no part in the lookup.
         isServerParameterObnOnly = false;
      }


      /// <summary>
      /// Perform the actual work required to complete the
      /// cmdlet operation.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      /// <returns>
      /// Returns list of TaskInterop.
      /// </returns>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         var tasks = new List<TaskInterop>();
         // Each element must be a VDSwitchInterop; any other type throws here, outside the try
         // block.
         foreach (VDSwitchInterop switchInterop in moList)
         {
            var prompt = string.Format(Strings.Vds_RemoveVDSwitch_DoWork_ActionMessage, ((VIObject)switchInterop).Name);
            var processTarget = prompt;
            var processAction = Strings.Vds_RemoveVDSwitch_DoWork_ActionCaption;
            // ConfirmImpact is High, so each switch prompts by default unless -Confirm:$false is
            // given.
            var shouldProcessReturn = ShouldProcess(processTarget, prompt, processAction);
            if (shouldProcessReturn)
            {
               try
               {
                  // Only the task is stored; waiting for it or returning it depends on
                  // ShouldRunAsync.
                  tasks.Add(client.VDSwitchService.RemoveVDSwitch(switchInterop));
               }
               catch (VimException.VimException vex)
               {
                  // A failed switch adds no task and does not stop the removal of the others.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vex);
               }
               catch (Exception ex)
               {
                  _messageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
               }
            }
         }
         // Only the tasks for switches that were confirmed and started; an empty list when none
         // were.
         return (tasks);
      }
      #endregion
   }
}
