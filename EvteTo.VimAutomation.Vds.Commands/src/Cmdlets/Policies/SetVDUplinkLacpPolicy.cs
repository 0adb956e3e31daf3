/*
 * Changes the LACP settings of uplink LACP policy objects: whether LACP is enabled, its mode, and
 * whether each of those is inherited. Validation rejects any call that binds none of the four
 * setting parameters. DoWork then confirms each policy through ShouldProcess and sends each
 * setting as a nullable value that is null when the caller did not bind it. The service's result
 * is written out, and an error on one policy is reported while the remaining policies are still
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies {
   [OutputType(typeof(UplinkLacpPolicy))]
   [Cmdlet(VerbsCommon.Set,
           "VDUplinkLacpPolicy", SupportsShouldProcess = true,
           DefaultParameterSetName = "Default",
           ConfirmImpact = ConfirmImpact.Medium)]
   public class SetVDUplinkLacpPolicy : VDCmdletBase {
      #region Cmdlet Parameters

      /// <summary>
      /// Policy takes position 0 and has no ParameterSetName, so it belongs to every parameter set.
      /// </summary>
      [Parameter(ValueFromPipeline = true, Position = 0)]
      [ViParameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      public UplinkLacpPolicy[] Policy { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean Enabled { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean EnabledInherited { get; set; }

      /// <summary>
      /// Mode is an enum, so when it is unbound it reads as the enum's default value. That is why
      /// DoWork sends null unless Mode appears in BoundParameters.
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public UplinkLacpMode Mode { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean ModeInherited { get; set; }

      #endregion

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy);
         parameterName = "Policy";
         isServerParameterObnOnly = false;
      }

      protected override bool TryValidateParameterListEx_OnProcessRecord()
      {
         // Only binding is checked, so -Enabled:$false alone satisfies the rule.
         if (!MyInvocation.BoundParameters.ContainsKey("Enabled") &&
             !MyInvocation.BoundParameters.ContainsKey("EnabledInherited") &&
             !MyInvocation.BoundParameters.ContainsKey("Mode") &&
             !MyInvocation.BoundParameters.ContainsKey("ModeInherited"))
         {
            // The rule is enforced by throwing a ParameterBindingException; the method never
            // returns false.
            throw new ParameterBindingException("At least one of Enabled, EnabledInherited, Mode, or ModeInherited must be specified.");
         }

         return true;
      }

      #region ParallelConectionHandler members

      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         foreach (var item in moList)
         {
            // The cast assumes each list entry is an UplinkLacpPolicy, which holds because the
            // list is built from Policy.
            var policy = (UplinkLacpPolicy)item;
            var confirmMessage = this.GetConfirmMessage("Enabled",
                                                        "EnabledInherited",
                                                        "Mode",
                                                        "ModeInherited");
            // With -WhatIf, or when the user declines the confirmation, this policy is skipped and
            // no service call is made.
            if (ShouldProcess("UplinkLacpPolicy", confirmMessage))
            {
               try
               {
                  // For example, binding -Mode and -ModeInherited:$false sends null for Enabled
                  // and EnabledInherited, the chosen Mode, and false for ModeInherited. The
                  // arguments are positional and must stay in the order Enabled, EnabledInherited,
                  // Mode, ModeInherited.
                  var result = client.VDPolicyService.SetVDUplinkLacpPolicy(policy,
                                                                           MyInvocation.BoundParameters.ContainsKey("Enabled") ? (bool?)Enabled : null,
                                                                           MyInvocation.BoundParameters.ContainsKey("EnabledInherited") ? (bool?)EnabledInherited : null,
                                                                           MyInvocation.BoundParameters.ContainsKey("Mode") ? (UplinkLacpMode?)Mode : null,
                                                                           MyInvocation.BoundParameters.ContainsKey("ModeInherited") ? (bool?)ModeInherited : null);
                  // A null result writes nothing to the pipeline.
                  if (result != null)
                  {
                     WriteObject(result);
                  }
               }
               catch (VimException vimException)
               {
                  // VimException is handed to the core error service, and any other exception
                  // becomes a non-terminating error tagged with the connection id. In both cases
                  // the loop continues with the next policy.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
               }
               catch (Exception e)
               {
                  _messageHelper.WriteNonTerminatingError(e, client.VIClient.ConnectionId);
               }
            }
         }

         // No task list is returned, because each change is made inside the service call.
         return null;
      }
      #endregion
   }
}
