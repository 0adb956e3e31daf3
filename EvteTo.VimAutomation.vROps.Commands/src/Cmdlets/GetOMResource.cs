/*
 * Implements a cmdlet that retrieves operations-management resources in one of three parameter
 * sets. For BySolutionObject, ProcessRecordErrorHandled itself walks every connected client and
 * matches the piped entities to resources. For ById and Default it defers to the base processing,
 * and CreateWorker builds a GetOMResourceWorker per connection that copies the parameter values
 * and runs the matching query. After all input, EndProcessingErrorHandled hands each filter array
 * to the output helper's not-found check.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.vROps.Commands.Resources;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using System.Reflection;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
   /// <summary>
   /// With no Id or Entity bound, PowerShell resolves to the Default set, so a bare call runs the
   /// Default query with every filter left null.
   /// </summary>
   [Cmdlet(VerbsCommon.Get, "OMResource", DefaultParameterSetName = GetOMResource.DEFAULT_PARAMETER_SET)]
   [OutputType(typeof(OMResource))]
   public class GetOMResource : BaseCmdlet, ParallelConnectionExecutor
   {
      #region Parameters
      private const string BYSOLUTIONOBJECT_PARAMETER_SET = "BySolutionObject";
      private const string BYID_PARAMETER_SET = "ById";
      private const string DEFAULT_PARAMETER_SET = "Default";

      [Parameter(ParameterSetName = BYID_PARAMETER_SET, Mandatory = true)]
      public string[] Id { get; set; }

      /// <summary>
      /// Bound once per pipeline record, so ProcessRecordErrorHandled rebuilds its lookup list from
      /// this batch on each record.
      /// </summary>
      [Parameter(ParameterSetName = BYSOLUTIONOBJECT_PARAMETER_SET, Mandatory = true, Position = 0, ValueFromPipeline = true)]
      public VIObjectCore[] Entity { get; set; }

      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, Position = 0)]
      public string[] Name { get; set; }

      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public string[] ResourceKind { get; set; }

      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public string[] AdapterKind { get; set; }

      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      public SwitchParameter Orphaned { get; set; }

      /// <summary>
      /// Not offered in BySolutionObject, because that path asks every client in the client
      /// manager's list instead of a chosen server.
      /// </summary>
      [Parameter(ParameterSetName = BYID_PARAMETER_SET)]
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      public OMServer[] Server { get; set; }
      #endregion


      #region BaseCmdlet members

      /// <summary>
      /// Uses the single-argument WriteObject, so a collection passed here goes out as one pipeline
      /// object rather than being unrolled.
      /// </summary>
      public void WriteOutput(object obj)
      {
         WriteObject(obj);
      }

      /// <summary>
      /// The moList is forwarded, but the worker's DoWork never reads it and works only from the
      /// copied parameter values and ParameterSetName.
      /// </summary>
      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         return new GetOMResourceWorker(outputSink, connectionId, moList, ParameterSetName, Id, Name, ResourceKind, AdapterKind, Orphaned);
      }

      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         // Throwing makes any call that reaches this override fail loudly instead of quietly
         // returning no tasks.
         throw new NotImplementedException("The cmdlet logic is implemented in GetOMResourceWorker class");
      }

      protected override void EndProcessingErrorHandled()
      {
         // Id, AdapterKind and ResourceKind each pass the OMResource property to compare against,
         // looked up by reflection; Name passes null instead.
         _outputHelper.ReportErrorIfNotFound(Id, typeof(OMResource).GetProperty("Id"));
         _outputHelper.ReportErrorIfNotFound(Name, null);
         _outputHelper.ReportErrorIfNotFound(AdapterKind, typeof(OMResource).GetProperty("AdapterKind"));
         _outputHelper.ReportErrorIfNotFound(ResourceKind, typeof(OMResource).GetProperty("ResourceKind"));

         base.EndProcessingErrorHandled();
      }

      protected override void ProcessRecordErrorHandled()
      {
         // Each entity is offered to the clients in list order until one claims it. For example,
         // with entities A, B and C, if client 1 returns A→resA and B→null, then resA is written,
         // A and B are dropped, and client 2 is asked only for C.
         if (ParameterSetName == BYSOLUTIONOBJECT_PARAMETER_SET)
         {
            var connectionList = OMCommandsComponentImpl.OMCoreComponentService.ClientManager.ClientList;
            var entityList = new List<VIObjectCore>(Entity);

            foreach (var client in connectionList)
            {
               // Once every entity has been claimed, the remaining clients are skipped.
               if (entityList.Count > 0)
               {
                  var result = client.OmResourceService.GetOMResource(entityList.ToArray());

                  foreach (var kv in result)
                  {
                     if (kv.Value != null)
                        WriteObject(kv.Value);

                     // The key is removed even when its value is null, so an entity that a client
                     // returned without a resource produces no output and also no error.
                     entityList.Remove(kv.Key);
                  }
               }
            }

            // Any entity that no client returned as a key gets its own InvalidArgument error, with
            // the entity formatted into the message.
            if (entityList.Count > 0)
            {
               foreach (var entity in entityList)
               {
                  // Object is not related to connected server
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(new OMException(
                     "OM_GetOMResource_ByEntity_EntityNotReleatedToConnectedServers",
                     ErrorCategory.InvalidArgument,
                     String.Format(Strings.OM_GetOMResource_ByEntity_EntityNotReleatedToConnectedServers, entity)));
               }
            }
         }
         else
         {
            base.ProcessRecordErrorHandled();
         }
      }
      #endregion


      #region Initialization of cmdlet worker

      /// <summary>
      /// Runs the ById and Default queries for one connection, using values copied from the cmdlet
      /// when CreateWorker ran.
      /// </summary>
      public class GetOMResourceWorker : OMCmdletWorker
      {
         private readonly string[] _id;
         private readonly string[] _name;
         private readonly string[] _resourceKind;
         private readonly string[] _adapterKind;
         private readonly SwitchParameter _orphaned;

         public string ParameterSetName { get; set; }

         public GetOMResourceWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList, string parameterSetName, string[] id, string[] name, string[] resourceKind, string[] adapterKind, SwitchParameter orphaned)
            : base(outputSink, connectionId, moList)
         {
            ParameterSetName = parameterSetName;

            _id = id;
            _name = name;
            _resourceKind = resourceKind;
            _adapterKind = adapterKind;
            _orphaned = orphaned;
         }

         protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
         {
            try
            {
               // For any other parameter set, neither branch runs and the worker writes nothing.
               if (ParameterSetName == BYID_PARAMETER_SET)
               {
                  WriteOutput(Client.OmResourceService.GetOMResource(_id));
               }
               else if (ParameterSetName == DEFAULT_PARAMETER_SET)
               {
                  // The switch is reduced to a plain bool, so an unset Orphaned and
                  // -Orphaned:$false both send false.
                  WriteOutput(Client.OmResourceService.GetOMResource(_name, _resourceKind, _adapterKind, _orphaned.ToBool()));
               }
            }
            catch (VimException vimException)
            {
               // A VimException is handed to the error service, so the failure is reported as an
               // error rather than leaving the worker.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }

            // Null means the worker started no tasks.
            return null;
         }
      }
      #endregion
   }
}
