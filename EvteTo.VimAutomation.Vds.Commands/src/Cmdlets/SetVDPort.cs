using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Modifies the properties of the specified VDPort object.</para>
   /// <para type="description">The Set-VDPort cmdlet modifies the properties of the specified VDPort object.</para>
   /// </summary>
   /// <example>
   /// <para>
   /// <maml:title>Modifing VDPort name and description.</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to Modify VDPort name and description</maml:introduction>
   /// <dev:code>PS> Get-VDPort -VDSwitch dvSwitch3 | Select-Object -Last 1 | Set-VDPort -Name FirstVDSwitchPateFromSecondProxySwitch -Description Copy</dev:code>
   ///<dev:code>Name: FirstVDSwitchPateFromSecondProxySwitch
   ///Notes: Copy
   ///VDSwitch: dvSwitch3
   ///</dev:code>
   /// </para>
   /// </example>
   [OutputType(typeof(VDPort))]
   [Cmdlet(VerbsCommon.Set, "VDPort", ConfirmImpact = ConfirmImpact.Medium, SupportsShouldProcess = true, DefaultParameterSetName = DEFAULT_PARAMETER_SET)]
   public class SetVDPort : VDCmdletBase
   {
      #region Cmdlet Parameters

      /// <summary>
      /// <para type="description">Specifies the VDPort object you want to modify.</para>
      /// <para type="description">To retrieve a VDPort object, run Get-VDPort.</para>
      /// </summary>
      [Parameter(Position = 1, ValueFromPipeline = true)]
      [ValidateNotNullOrEmpty]
      [ViParameter(Mandatory = true)]
      public VDPort[] VDPort { get; set; }

      /// <summary>
      /// <para type="description">Sets the name of the object.</para>
      /// </summary>
      [ValidateNotNullOrEmpty]
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public string Name { get; set; }

      /// <summary>
      /// <para type="description">Sets the description of the object.</para>
      /// </summary>
      [ValidateNotNullOrEmpty]
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public string Description { get; set; }

      #endregion

      #region Overrided methods
      /// <summary>
      /// The false flag means the server is not taken only from the port objects.
      /// </summary>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPort);
         parameterName = "VDPort";
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Renames or redescribes each port; every updated port is written to the pipeline as soon as
      /// it is saved.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         foreach (VIObjectCoreInterop moObject in moList)
         {
            var vdp = (VDPortInterop)moObject;
            
            // The message is built only from the Name and Description parameters, so it is the
            // same for every port.
            string msg = GetConfirmMessage("Name", "Description");
            // ShouldProcess comes first, so -WhatIf reports the change even when the parameter-set
            // check would skip it.
            if (ShouldProcess("VDPort", msg) && ParameterSetName == DEFAULT_PARAMETER_SET)
            {
               try
               {
                  // Name or Description can be null when not bound; what the service does with a
                  // null value is up to the service.
                  VDPortInterop savedVDPort = client.VDPortgroupService.SetVDPort(vdp, Name, Description);

                  // Nothing is written when the service returns no port, so the output can hold
                  // fewer items than the input.
                  if (savedVDPort != null)
                  {
                     WriteObject(savedVDPort);
                  }
               }
               catch (VimException exception)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
               }
               catch (Exception exception)
               {

                  _messageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
               }
            }
         }

         // Nothing is returned because every update has already been done and written.
         return null;
      }

      #endregion
   }
}
