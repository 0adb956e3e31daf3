/*
 * Changes the override flags of port group override policy objects passed in through Policy.
 * Before processing, the validation override rejects any call that binds none of the six flag
 * parameters. DoWork then goes through the policies and asks ShouldProcess for each one. It passes
 * every flag to the policy service as a nullable bool that is null when the caller left that flag
 * out, so the service can tell an omitted flag from false. The returned policy is written out, and
 * an error on one policy is reported without stopping the loop over the rest.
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
   [OutputType(typeof(VDPortgroupOverridePolicy))]
   [Cmdlet(VerbsCommon.Set,
           "VDPortgroupOverridePolicy", SupportsShouldProcess = true,
           DefaultParameterSetName = "Default",
           ConfirmImpact = ConfirmImpact.Medium)]
   public class SetVDPortgroupOverridePolicy : VDCmdletBase {
      #region Cmdlet Parameters

      /// <summary>
      /// Policy has no ParameterSetName, so it belongs to every parameter set.
      /// </summary>
      [Parameter(ValueFromPipeline = true, Position = 1)]
      [ViParameter(Mandatory = true)]
      [ValidateNotNullOrEmpty]
      public VDPortgroupOverridePolicy[] Policy { get; set; }

      /// <summary>
      /// The flags are plain Boolean, so an unbound flag reads as false. For that reason DoWork
      /// checks BoundParameters, not the value, to decide whether a flag was given.
      /// </summary>
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean BlockOverrideAllowed { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean ResetPortConfigAtDisconnect { get; set; }
      
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean SecurityOverrideAllowed { get; set; }
      
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean TrafficShapingOverrideAllowed { get; set; }
      
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean UplinkTeamingOverrideAllowed { get; set; }
      
      [Parameter(ParameterSetName = "Default")]
      [ValidateNotNullOrEmpty]
      public Boolean VlanOverrideAllowed { get; set; }

      #endregion

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // The policy objects themselves form the object list, and the base class reports them
         // under the parameter name "Policy".
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Policy);
         parameterName = "Policy";
         isServerParameterObnOnly = false;
      }

      protected override bool TryValidateParameterListEx_OnProcessRecord()
      {
         // The check looks at binding, not at values, so a call with only
         // -VlanOverrideAllowed:$false counts as given and passes.
         if (!MyInvocation.BoundParameters.ContainsKey("BlockOverrideAllowed") &&
             !MyInvocation.BoundParameters.ContainsKey("ResetPortConfigAtDisconnect") &&
             !MyInvocation.BoundParameters.ContainsKey("SecurityOverrideAllowed") &&
             !MyInvocation.BoundParameters.ContainsKey("TrafficShapingOverrideAllowed") && 
             !MyInvocation.BoundParameters.ContainsKey("UplinkTeamingOverrideAllowed") &&
             !MyInvocation.BoundParameters.ContainsKey("VlanOverrideAllowed"))
         {
            // The rule is enforced by throwing a ParameterBindingException; the method never
            // returns false.
            throw new ParameterBindingException("At least one of BlockOverrideAllowed, VlanOverrideAllowed, SecurityOverrideAllowed, TrafficShapingOverrideAllowed, UplinkTeamingOverrideAllowed, or ResetPortConfigAtDisconnect must be specified.");
         }

         return true;
      }

      #region ParallelConectionHandler members

      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         foreach (var item in moList)
         {
            // The cast assumes each list entry is a VDPortgroupOverridePolicy, which holds because
            // the list is built from Policy.
            var policy = (VDPortgroupOverridePolicy)item;
            // The confirmation text is built from the names of the six flags.
            var confirmMessage = this.GetConfirmMessage("BlockOverrideAllowed",
                                                        "SecurityOverrideAllowed",
                                                        "TrafficShapingOverrideAllowed",
                                                        "UplinkTeamingOverrideAllowed",
                                                        "VlanOverrideAllowed",
                                                        "ResetPortConfigAtDisconnect");
            // With -WhatIf, or when the user declines the confirmation, this policy is skipped and
            // no service call is made.
            if (ShouldProcess("VDPortgroupOverridePolicy", confirmMessage))
            {
               try
               {
                  // Each argument is the flag value when bound and null otherwise. For example,
                  // binding only -VlanOverrideAllowed:$true sends true in the VLAN slot and null
                  // in the other five. The arguments are positional in the order Block, Security,
                  // TrafficShaping, UplinkTeaming, Vlan, ResetPortConfigAtDisconnect, and that
                  // order must match the service method's signature.
                  var result = client.VDPolicyService.SetVDPortgroupOverridePolicy(policy,
                                                                    MyInvocation.BoundParameters.ContainsKey("BlockOverrideAllowed") ? (bool?)BlockOverrideAllowed : null,
                                                                    MyInvocation.BoundParameters.ContainsKey("SecurityOverrideAllowed") ? (bool?)SecurityOverrideAllowed : null,
                                                                    MyInvocation.BoundParameters.ContainsKey("TrafficShapingOverrideAllowed") ? (bool?)TrafficShapingOverrideAllowed : null,
                                                                    MyInvocation.BoundParameters.ContainsKey("UplinkTeamingOverrideAllowed") ? (bool?)UplinkTeamingOverrideAllowed : null,
                                                                    MyInvocation.BoundParameters.ContainsKey("VlanOverrideAllowed") ? (bool?)VlanOverrideAllowed : null,
                                                                    MyInvocation.BoundParameters.ContainsKey("ResetPortConfigAtDisconnect") ? (bool?)ResetPortConfigAtDisconnect : null);
                  // A null result writes nothing to the pipeline.
                  if (result != null)
                  {
                     WriteObject(result);
                  }
               }
               catch (VimException vimException)
               {
                  // VimException goes to the core error service, and any other exception becomes a
                  // non-terminating error tagged with this connection's id. In both cases the loop
                  // continues with the next policy.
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
