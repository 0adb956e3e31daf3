/*
 * Implements a cmdlet that changes the state of operations-management alerts. The chosen parameter
 * set decides the action: take ownership, release ownership, suspend for a number of minutes, or
 * cancel. Begin-processing validation rejects a non-positive suspension length before any alert is
 * touched. DoWork then maps the parameter set to an action once and applies it to each alert after
 * a ShouldProcess check, writing back the alert returned by the service.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.vROps.Commands.Resources;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
   /// <summary>
   /// SupportsShouldProcess with Medium impact enables -WhatIf and -Confirm for each alert change.
   /// </summary>
   [Cmdlet(VerbsCommon.Set, "OMAlert", ConfirmImpact = ConfirmImpact.Medium, SupportsShouldProcess = true)]
   [OutputType(typeof(OMAlert))]
   public class SetOMAlert : BaseCmdlet
   {
      #region Parameters
      private const string TAKEOWNERSHIP_PARAMETER_SET = "TakeOwnership";
      private const string RELEASEOWNERSHIP_PARAMETER_SET = "ReleaseOwnership";
      private const string SUSPEND_PARAMETER_SET = "Suspend";
      private const string CANCEL_PARAMETER_SET = "Cancel";

      [Parameter(Mandatory = true, ParameterSetName = TAKEOWNERSHIP_PARAMETER_SET)]
      public SwitchParameter TakeOwnership { get; set; }

      [Parameter(Mandatory = true, ParameterSetName = RELEASEOWNERSHIP_PARAMETER_SET)]
      public SwitchParameter ReleaseOwnership { get; set; }

      [Parameter(Mandatory = true, ParameterSetName = SUSPEND_PARAMETER_SET)]
      public int SuspendMinutes { get; set; }

      [Parameter(Mandatory = true, ParameterSetName = CANCEL_PARAMETER_SET)]
      public SwitchParameter Cancel { get; set; }

      /// <summary>
      /// Belongs to every parameter set, so it combines with whichever action is chosen.
      /// </summary>
      [ObnArgumentTransformation(typeof(OMAlert), Critical = true)]
      [ViParameter(Mandatory = true)]
      [Parameter(Position = 0, ValueFromPipeline = true)]
      public OMAlert[] Alert { get; set; }

      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      [Parameter]
      public OMServer[] Server { get; set; }

      protected override void TryValidateParameterList_OnBeginProcessing()
      {
         // Only the Suspend set is checked. For example, -SuspendMinutes 0 or -5 raises a
         // terminating InvalidArgument error that carries the value as text.
         if (ParameterSetName == SUSPEND_PARAMETER_SET && SuspendMinutes <= 0)
         {
            throw ExceptionHelper.MakeDistributedTerminatingError(
               ExceptionHelper.CreateClientSideException
                  ("SetOMAlert_TryValidateParameterList_OnBeginProcessing_InvalidSuspendMinutes",
                  ErrorCategory.InvalidArgument,
                  null,
                  null,
                  typeof(OMException),
                  ResourceHelper.ResourceService,
                  null,
                  new object[1] { SuspendMinutes.ToString() })
               );
         }

         // The base validation runs only after the suspension check has passed.
         base.TryValidateParameterList_OnBeginProcessing();
      }
      #endregion


      #region BaseCmdlet members

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // The resolved alerts become the object list that DoWork later receives per connection.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Alert);
         parameterName = "Alert";
         isServerParameterObnOnly = true;
      }

      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         var shouldProcessCaption = Strings.SetOMAlert_ShouldProcessCaption;
         // Stays null for every action except suspension, so the minutes are sent only with that
         // action.
         int? suspendMinutes = null;
         OMAlertChangeStateActionTypeEnum action;
         switch (ParameterSetName)
         {
            case SUSPEND_PARAMETER_SET:
               action = OMAlertChangeStateActionTypeEnum.SUSPENSION;
               suspendMinutes = SuspendMinutes;
               break;
            case TAKEOWNERSHIP_PARAMETER_SET:
               action = OMAlertChangeStateActionTypeEnum.OWNERSHIP_TAKE;
               break;
            case RELEASEOWNERSHIP_PARAMETER_SET:
               action = OMAlertChangeStateActionTypeEnum.OWNERSHIP_RELEASE;
               break;
            case CANCEL_PARAMETER_SET:
               action = OMAlertChangeStateActionTypeEnum.CANCELLATION;
               break;
            default:
               // Any parameter set outside the four named ones ends processing with an
               // ArgumentException before any alert is changed.
               throw new ArgumentException("Unable to resolve action type. Unknown parameter set.");
         }

         foreach (var mo in moList)
         {
            var alert = (OMAlertInterop)mo;

            // The same text built from the alert name is used as both the description and the
            // confirmation prompt.
            var shouldProcessMessage = String.Format(Strings.SetOMAlert_ShouldProcessMessage, alert.Name);
            // When ShouldProcess returns false, as under -WhatIf or a declined confirmation, the
            // alert is skipped and nothing is written for it.
            if (ShouldProcess(shouldProcessMessage, shouldProcessMessage, shouldProcessCaption))
            {
               try
               {
                  // Writes the alert object returned by the service, not the one passed in.
                  WriteObject(client.OmAlertService.SetOmAlert(alert, action, suspendMinutes));
               }
               catch (VimException vimException)
               {
                  // The error is reported per alert, so the loop continues with the remaining
                  // alerts.
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
               }
            }
         }

         // Null means no tasks were started.
         return null;
      }
      #endregion
   }
}
