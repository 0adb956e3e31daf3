using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using EvteTo.VimAutomation.Sdk.Interop.V1;

using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Removes primary or secondary private VLANs from VSS or VDS Switch.</para>
   /// <para type="description">The Remove-VDSwitchPrivateVlan cmdlet removes VMHost primary or secondary private VLANs
   /// from VSS or VDS Switch.</para>
   /// </summary>
   /// <example>
   /// <para>
   /// <maml:title>Removing all promary and secondary private VLANs in a VDS switch.</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to remove all promary and secondary private VLANs in a VDS switch:</maml:introduction>
   /// <dev:code>PS> Get-VDSwitchPrivateVlan -VDSwitch "dvS1" | Remove-VDSwitchPrivateVlan</dev:code>
   /// </para>
   /// </example>
   [OutputType(typeof(void))]
   [Cmdlet(
      VerbsCommon.Remove, "VDSwitchPrivateVlan", 
      ConfirmImpact = ConfirmImpact.High,
      SupportsShouldProcess=true
      )]
   public class RemoveVDSwitchPrivateVlan : VDCmdletBase
   {
      #region Cmdlet Parameters

      /// <summary>
      /// <para type="description">Specifies the Vds private vlan entries.</para>
      /// </summary>
      [ValidateNotNullOrEmpty]
      [ViParameter(Mandatory = true)]
      [Parameter(ValueFromPipeline = true, Position = 0)]
      public VDSwitchPrivateVlan[] VDSwitchPrivateVlan { get; set; }

      #endregion

      #region Overrided methods
      /// <summary>
      /// The false flag means the server parameter is not limited to these objects, unlike the
      /// adapter and host cmdlets.
      /// </summary>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitchPrivateVlan);
         parameterName = "VDSwitchPrivateVlan";
         isServerParameterObnOnly = false;
      }

      /// <summary>
      /// Removes the private VLAN entries one at a time; a failure on one entry does not stop the
      /// others.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         foreach (VIObjectCoreInterop moObject in moList)
         {
            VDSwitchPrivateVlanInterop vlan = (VDSwitchPrivateVlanInterop)moObject;

            // The Uid goes into the message so the prompt and the -WhatIf output name the exact
            // entry being removed.
            string actionMessage = string.Format(Strings.Vds_RemoveVDSwitchPrivateVlan_DoWork_ActionMessage, vlan.Uid);
            // The three-argument ShouldProcess uses its own caption for the prompt and the same
            // text for -WhatIf.
            bool shouldProcess = ShouldProcess(actionMessage, actionMessage, Strings.Vds_RemoveVDSwitchPrivateVlan_DoWork_ActionCaption);

            if (shouldProcess)
            {
               try
               {
                  // This call is synchronous, so the cmdlet returns no task for it.
                  client.VDSwitchService.RemoveVDSwitchPrivateVlan(vlan);
               }
               catch (VimException exception)
               {
                  // Errors from the server go to the shared error service; any other exception is
                  // reported below as non-terminating against this connection.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
               }
               catch (Exception exception)
               {

                  _messageHelper.WriteNonTerminatingError(exception, client.VIClient.ConnectionId);
               }
            }
         }

         // No tasks are returned because the removals have already finished.
         return null;
      }

      #endregion

   }
}
