using System.Management.Automation;
using System.Collections.Generic;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using MoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
   /// <summary>
   /// <para type="synopsis">Removes VMHost physical adapters from a VSS or VDS switch.</para>
   /// <para type="description">The Remove-VDSwitchPhysicalNetworkAdapter cmdlet removes VMHost
   /// physical adapters from a VSS or VDS switch. It allows VMHost physical adapters to be used
   /// either as uplinks on Virtual Switches or as VMKernel adapters based on their intended configuration.</para>
   /// </summary>
   /// <example>
   /// <para>
   /// <maml:title>Removing all physical network adapters from a VDS switch.</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to remove all physical network adapters from a VDS switch:</maml:introduction>
   /// <dev:code>PS Get-VMHost | Remove-VDSwitchPhysicalNetworkAdapter</dev:code>
   /// <dev:code>trimmed portions of results</dev:code>
   /// <dev:code>Are you sure you want to reconfigure Uplink Port Group on DSwitch status?
   /// [Y] Yes  [A] Yes to All  [N] No  [L] No to All  [?] Help (default is "Y"): y
   /// PS</dev:code>
   /// </para>
   /// </example>
   /// <para>
   /// <maml:title>Removing a specific adapter from a VDS switch.</maml:title>
   /// <maml:introduction>Run the following PowerCLI commands to remove specific network adapter named 'vmnic0' using -WhatIf switch.:</maml:introduction>
   /// <dev:code>PS Get-VMHostNetworkAdapter -Physical -Name vmnic0 | Remove-VDSwitchPhysicalNetworkAdapter -WhatIf
   /// What if: Performing operation "Remove" on Target "vmnic0".
   /// PS</dev:code>
   /// </para>
   [Cmdlet(VerbsCommon.Remove, "VDSwitchPhysicalNetworkAdapter", ConfirmImpact = ConfirmImpact.High, SupportsShouldProcess = true)]
   [OutputType(typeof(void))]
   public class RemoveVDSwitchPhysicalNetworkAdapter : VDCmdletBase
   {
      #region Parameters

      /// <summary>
      /// <para type="description">Specifies the physical network adapters you want to remove from a VSS or VDS switch.</para>
      /// </summary>
      [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
      [ValidateNotNullOrEmpty]
      public PhysicalNic[] VMHostNetworkAdapter { get; set; }
      #endregion

      /// <summary>
      /// Parameter name reported to the base class when it resolves the pipeline objects, so it
      /// must match the property name exactly.
      /// </summary>
      private const string _PARAM_VMHOST_ADAPTER = "VMHostNetworkAdapter";

      #region Overrided methods

      /// <summary>
      /// Hands the adapters to the base class for conversion; the true flag tells it the server is
      /// taken only from these objects.
      /// </summary>
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         parameterName = _PARAM_VMHOST_ADAPTER;
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VMHostNetworkAdapter);
         isServerParameterObnOnly = true;
      }

      /// <summary>
      /// Each adapter is removed on its own, so one failure does not stop the rest of the list.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         foreach (VIObjectCoreInterop moObject in moList)
         {
            var physicalNetworkAdapter = (PhysicalNic)moObject;

            var targetName = physicalNetworkAdapter.Name;
            var actionName = Strings.Vds_RemoveVDSwitchPhysicalNetworkAdapter_Action;

            // ShouldProcess gives -WhatIf and the confirmation prompt, which ConfirmImpact High
            // raises by default; declining skips only this adapter.
            if (ShouldProcess(targetName, actionName))
            {
               try
               {
                  client.VDSwitchService.RemoveVDSwitchPhysicalNetworkAdapter(physicalNetworkAdapter);
               }
               catch (VimException vimException)
               {
                  // A VimException goes to the shared error service, which keeps it
                  // non-terminating so the loop carries on.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
               }
            }
         }

         // No tasks are returned, because every removal runs to completion inside the loop.
         return null;
      }

      #endregion

   }
}
