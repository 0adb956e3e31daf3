/*
 * Retrieves recommendations from the vROps alert service, either by recommendation ID or for given
 * alerts or alert definitions, and runs once per server connection. GetMoListFromCmdletParameter
 * merges the Alert and AlertDefinition arguments into one object list. CreateWorker builds a
 * GetOMRecommendationWorker that carries the active parameter set name. The worker's DoWork uses
 * that name to pick the service overload, filters the object list down to the matching type, and
 * hands the results to the worker's output. Service errors of type OMException go to the shared
 * error service instead of ending the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
   /// <summary>
   /// IdSet is the default, so a call with no arguments takes the ID branch, and the null Id array
   /// is passed to the service unchanged.
   /// </summary>
   [Cmdlet(VerbsCommon.Get, "OMRecommendation", DefaultParameterSetName = IDSET_PARAMETER_SET,
      ConfirmImpact = ConfirmImpact.None, SupportsShouldProcess = false)]
   [OutputType(typeof(OMRecommendation))]
   public class GetOMRecommendation : BaseCmdlet, ParallelConnectionExecutor
   {
      private const string IDSET_PARAMETER_SET = "IdSet";
      private const string ALERT_PARAMETER_SET = "AlertSet";
      private const string ALERT_DEFINITION_PARAMETER_SET = "AlertDefinitionSet";

      /// <summary>
      /// Required only in AlertSet, where piped alerts bind, and each value goes through the
      /// ObnArgumentTransformation for OMAlert.
      /// </summary>
      [ViParameter(Mandatory = true)]
      [Parameter(ParameterSetName = ALERT_PARAMETER_SET, ValueFromPipeline = true)]
      [ObnArgumentTransformation(typeof(OMAlert), Critical = true)]

      public OMAlert[] Alert { get; set; }
      /// <summary>
      /// Required only in AlertDefinitionSet, where piped alert definitions bind in the same way as
      /// alerts.
      /// </summary>
      [ViParameter(Mandatory = true)]
      [Parameter(ParameterSetName = ALERT_DEFINITION_PARAMETER_SET, ValueFromPipeline = true)]
      [ObnArgumentTransformation(typeof(OMAlertDefinition), Critical = true)]
      public OMAlertDefinition[] AlertDefinition { get; set; }

      [Parameter(ParameterSetName = IDSET_PARAMETER_SET)]
      public string[] Id { get; set; }

      /// <summary>
      /// Not tied to a parameter set, so it can be combined with any of the three.
      /// </summary>
      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      [Parameter]
      public OMServer[] Server { get; set; }

      /// <summary>
      /// Sends an object straight to the PowerShell pipeline through WriteObject.
      /// </summary>
      public void WriteOutput(object obj)
      {
         WriteObject(obj);
      }

      #region Private classes

      public class GetOMRecommendationWorker : OMCmdletWorker
      {
         private readonly OMAlertDefinition[] _alertDefinition;
         private readonly OMAlert[] _alertList;
         private readonly string[] _id;
         private readonly string _parameterSetName;

         public GetOMRecommendationWorker(string parameterSetName, ThreadSafeList outputSink,
            string connectionId, List<VIObjectCoreInterop> moList,
            OMAlert[] alertList, OMAlertDefinition[] alertDefinition, string[] id) :
            base(outputSink, connectionId, moList)
         {
            _parameterSetName = parameterSetName;
            _alertList = alertList;
            _alertDefinition = alertDefinition;
            _id = id;
         }

         protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
         {
            try
            {
               // Compared against the set name captured when the worker was created; a name that
               // matches no branch writes nothing.
               if (_parameterSetName == IDSET_PARAMETER_SET)
               {
                  WriteOutput(Client.OmAlertService.GetOMRecommendation(_id), true);
               }
               else
               {
                  if (_parameterSetName == ALERT_PARAMETER_SET)
                  {
                     // The list handed in is built from both Alert and AlertDefinition, so only
                     // OMAlert entries are kept; with a null list an empty array reaches the
                     // service.
                     var list = new List<OMAlert>();
                     if (moList != null)
                        foreach (var mo in moList)
                           if (mo is OMAlert) list.Add((OMAlert)mo);

                     WriteOutput(Client.OmAlertService.GetOMRecommendation(list.ToArray()), true);
                  }
                  else if (_parameterSetName == ALERT_DEFINITION_PARAMETER_SET)
                  {
                     // Same filtering as the alert branch, keeping only OMAlertDefinition entries.
                     var list = new List<OMAlertDefinition>();
                     if (moList != null)
                        foreach (var mo in moList)
                           if (mo is OMAlertDefinition) list.Add((OMAlertDefinition)mo);

                     WriteOutput(Client.OmAlertService.GetOMRecommendation(list.ToArray()), true);
                  }
               }
            }
            catch (OMException e)
            {
               // Only OMException is handled here; any other exception leaves DoWork.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            }

            // No task objects are produced; results leave through WriteOutput instead.
            return null;
         }
      }

      #endregion

      #region ParallelConnectionExecutor Members

      /// <summary>
      /// Throws on every call; the per-connection logic lives in the worker that CreateWorker
      /// returns.
      /// </summary>
      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         throw new NotImplementedException("The cmdlet logic is implemented in GetOMRecommendationWorker class");
      }

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName,
         out bool isServerParameterObnOnly)
      {
         var newList = new List<VIObjectCoreInterop>();
         if (Alert != null) newList.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(Alert));

         if (AlertDefinition != null) newList.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(AlertDefinition));

         // An empty combination becomes null, as in IdSet where neither Alert nor AlertDefinition
         // is bound.
         moList = newList.Count == 0 ? null : newList;
         // One label names both parameters, since the list can come from either.
         parameterName = "Alert, AlertDefinition";
         isServerParameterObnOnly = true;
      }

      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         // Passes ParameterSetName so the worker can choose its branch, together with the raw
         // parameter values.
         return new GetOMRecommendationWorker(ParameterSetName, outputSink, connectionId, moList, Alert, AlertDefinition, Id);
      }

      #endregion 
   }
}
