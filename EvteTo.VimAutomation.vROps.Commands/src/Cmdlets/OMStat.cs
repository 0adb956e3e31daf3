/*
 * Provides two cmdlets: one reads statistic samples for resources, and the other lists statistic
 * keys either for given resources or for adapter and resource kinds. Each cmdlet's CreateWorker
 * builds a per-connection worker that copies the parameter values, and the worker's DoWork calls
 * the client's stat service and writes the results. For the samples cmdlet, nullable backing
 * fields record which optional parameters were bound. Begin-processing validation then requires
 * interval type, count and rollup together. The nullable values, not the property getters, go to
 * the worker, so an unset parameter arrives as null.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Resources;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using System.Reflection;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
   [Cmdlet(VerbsCommon.Get, "OMStat")]
   [OutputType(typeof(OMStatSample))]
   public class GetOMStat : BaseCmdlet, ParallelConnectionExecutor
   {

      #region Parameters
      /// <summary>
      /// Null means the parameter was never bound, which the validation and the stat query both
      /// depend on.
      /// </summary>
      private OMStatRollupType? _rollupType;
      private OMStatIntervalType? _intervalType;
      private int? _intervalCount;
      private DateTime? _to;
      private DateTime? _from;

      [ObnArgumentTransformation(typeof(OMResource), Critical = true)]
      [ViParameter(Mandatory = true)]
      [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true)]
      public OMResource[] Resource { get; set; }

      /// <summary>
      /// The key names are resolved in the context of the Resource argument, which must be present
      /// for that resolution.
      /// </summary>
      [ObnArgumentTransformation(typeof(OMStatKey), Critical = true, ContextOptional = false, ContextPrincipalName = "Resource")]
      [Alias("Stat")]
      [Parameter]
      public OMStatKey[] Key { get; set; }

      [Alias("Start")]
      [Parameter]
      public DateTime From
      {
         // The getter's MinValue fallback is only for PowerShell reads; the query itself gets the
         // nullable field.
         get { return _from ?? DateTime.MinValue; }
         set { _from = value; }
      }

      [Alias("Finish")]
      [Parameter]
      public DateTime To
      {
         get { return _to ?? DateTime.MinValue; }
         set { _to = value; }
      }

      [Parameter]
      public OMStatIntervalType IntervalType
      {
         // Unset reads as the enum's zero value. That is indistinguishable from an explicit zero
         // here, which is why the checks use the fields.
         get { return _intervalType ?? 0; }
         set { _intervalType = value; }
      }

      [Parameter]
      public int IntervalCount
      {
         get { return _intervalCount ?? 0; }
         set { _intervalCount = value; }
      }

      [Parameter]
      public OMStatRollupType RollupType
      {
         get { return _rollupType ?? 0; }
         set { _rollupType = value; }
      }

      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      [Parameter]
      public OMServer[] Server { get; set; }

      protected override void TryValidateParameterList_OnBeginProcessing()
      {
         // The check is all-or-none across the three. For example, IntervalType plus RollupType
         // without IntervalCount throws, none of them passes, and all three pass. From and To are
         // not part of the check.
         if (_intervalType.HasValue || _intervalCount.HasValue || _rollupType.HasValue)
         {
            if (!_intervalType.HasValue || !_intervalCount.HasValue || !_rollupType.HasValue)
            {
               throw new ArgumentException("If any of the parameters IntervalType, IntervalCount, or RollupType is specified - all of them must be specified.");
            }
         }
      }
      #endregion


      #region BaseCmdlet members

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // Every pipeline batch of Resource becomes the object list that the base processing
         // splits by connection.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Resource);
         parameterName = "Resource";
         isServerParameterObnOnly = true;
      }

      public void WriteOutput(object obj)
      {
         // Passes true, so a collection written here is unrolled into separate pipeline objects.
         WriteObject(obj, true);
      }

      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         // The nullable fields are passed rather than the properties, so the worker can forward
         // "not given" as null.
         return new GetOMStatWorker(outputSink, connectionId, Sdk.Util10.CommonUtil.DowncastList<VIObjectCoreInterop, VIObjectCoreInterop>(moList), _intervalCount, Key,
                                    _to, _rollupType, _intervalType, _from);
      }

      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         // Throwing makes any call that reaches this override fail loudly instead of quietly
         // returning no tasks.
         throw new NotImplementedException("The cmdlet logic is implemented in GetOMStatWorker class");
      }
      #endregion


      #region Initialization of cmdlet worker

      /// <summary>
      /// Holds one connection's copy of the query settings. Its ParameterSetName property is never
      /// assigned by the cmdlet.
      /// </summary>
      public class GetOMStatWorker : OMCmdletWorker
      {
         private readonly int? _intervalCount;
         private readonly OMStatKey[] _key;
         private readonly DateTime? _to;
         private readonly OMStatRollupType? _rollupType;
         private readonly OMStatIntervalType? _intervalType;
         private readonly DateTime? _from;

         public string ParameterSetName { get; set; }

         public GetOMStatWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList, int? intervalCount, OMStatKey[] key, DateTime? to,
                                OMStatRollupType? rollupType, OMStatIntervalType? intervalType, DateTime? from)
            : base(outputSink, connectionId, moList)
         {
            _intervalCount = intervalCount;
            _key = key;
            _to = to;
            _rollupType = rollupType;
            _intervalType = intervalType;
            _from = from;
         }

         protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
         {
            try
            {
               // Each entry of the object list is treated as an OMResource and queried separately
               // with the same keys, time range and interval settings.
               foreach (var o in moList)
               {
                  var omres = (OMResource)o;
                  // The try sits inside the loop, so a VimException for one resource is reported
                  // and the loop moves on to the next resource.
                  try
                  {
                     // Each sample is written as it is enumerated from the stat service's result.
                     foreach (var sample in Client.OmStatService.GetOMStat(omres, _key, _from, _to, _intervalType, _intervalCount, _rollupType))
                        WriteOutput(sample);
                  }
                  catch (VimException exception)
                  {
                     CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
                  }
               }
            }
            catch (VimException vimException)
            {
               // Catches VimExceptions raised outside the per-resource calls, such as while
               // iterating the list.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }

            // Null means the worker started no tasks.
            return null;
         }
      }
      #endregion
   }



   /// <summary>
   /// Default covers kind-based lookups. InstanceMetrics applies when resources are given, and Name
   /// belongs to both sets because it names none.
   /// </summary>
   [Cmdlet(VerbsCommon.Get, "OMStatKey", DefaultParameterSetName = DefaultParamSet)]
   [OutputType(typeof(OMStatKey))]
   public class GetOMStatKey : BaseCmdlet, ParallelConnectionExecutor
   {
      #region Parameters
      private const string DefaultParamSet = "Default";
      private const string InstanceParamSet = "InstanceMetrics";

      [Parameter(Position = 0)]
      public string[] Name { get; set; }

      [Parameter(ParameterSetName = DefaultParamSet)]
      public string[] ResourceKind { get; set; }

      [Parameter(ParameterSetName = DefaultParamSet)]
      public string[] AdapterKind { get; set; }

      /// <summary>
      /// Mandatory only in InstanceMetrics. Its presence is what later switches the worker to
      /// per-resource queries.
      /// </summary>
      [ObnArgumentTransformation(typeof(OMResource))]
      [ViParameter(Mandatory = true)]
      [Parameter(ParameterSetName = InstanceParamSet, Mandatory = true, ValueFromPipeline = true)]
      public OMResource[] Resource { get; set; }

      [Parameter]
      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      public OMServer[] Server { get; set; }
      #endregion

      #region BaseCmdlet members

      public void WriteOutput(object obj)
      {
         WriteObject(obj, true);
      }

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
      {
         // With resources, they become the object list. Without them, the list is null and the
         // parameter name empty, so the Default query runs without resource input.
         if (Sdk.Util10.CommonUtil.HasValue(Resource))
         {
            moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(Resource);
            parameterName = "Resource";
            isServerParameterObnOnly = true;
         }
         else
         {
            moList = null;
            parameterName = "";
            isServerParameterObnOnly = true;
         }
      }

      protected override void EndProcessingErrorHandled()
      {
         // Name passes null as its property, while AdapterKind and ResourceKind compare against
         // the matching OMStatKey properties.
         _outputHelper.ReportErrorIfNotFound(Name, null);
         _outputHelper.ReportErrorIfNotFound(AdapterKind, typeof(OMStatKey).GetProperty("AdapterKind"));
         _outputHelper.ReportErrorIfNotFound(ResourceKind, typeof(OMStatKey).GetProperty("ResourceKind"));

         base.EndProcessingErrorHandled();
      }

      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         // AdapterKind, ResourceKind and Name are passed in that order, which must match the
         // worker constructor's parameter order.
         return new GetOMStatKeyWorker(outputSink, connectionId, Sdk.Util10.CommonUtil.DowncastList<VIObjectCoreInterop, VIObjectCoreInterop>(moList), AdapterKind, ResourceKind, Name);
      }

      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         throw new NotImplementedException("The cmdlet logic is implemented in GetOMStatKeyWorker class");
      }
      #endregion

      #region Initialization of cmdlet worker

      public class GetOMStatKeyWorker : OMCmdletWorker
      {
         private readonly string[] _adapterKind;
         private readonly string[] _resourceKind;
         private readonly string[] _name;

         public GetOMStatKeyWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList, string[] adapterKind, string[] resourceKind, string[] name)
            : base(outputSink, connectionId, moList)
         {
            _adapterKind = adapterKind;
            _resourceKind = resourceKind;
            _name = name;

            // The worker picks its mode from whether it received objects, not from the cmdlet's
            // parameter set. For example, piped resources give InstanceMetrics, while a call with
            // only -AdapterKind gives Default.
            ParameterSetName = Sdk.Util10.CommonUtil.HasValue(moList) ? InstanceParamSet : DefaultParamSet;
         }
      
         public string ParameterSetName { get; set; }

         protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
         {
            try
            {
               if (ParameterSetName == InstanceParamSet)
               {
                  // In instance mode, only Name filters the keys, and AdapterKind and ResourceKind
                  // are ignored.
                  foreach (var o in moList)
                  {
                     var omres = (OMResource)o;
                     // Unlike the samples worker, the try sits outside this loop, so a
                     // VimException on one resource ends the remaining resources for this worker.
                     WriteOutput(Client.OmStatService.GetOMStatKey(omres, _name), true);
                  }
               }
               else
               {
                  // Makes one kind-based call per connection with all three filters, any of which
                  // may be null.
                  WriteOutput(Client.OmStatService.GetOMStatKey(_adapterKind, _resourceKind, _name), true);
               }
            }
            catch (VimException vimException)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }

            // Null means the worker started no tasks.
            return null;
         }
      }
      #endregion
   }
}
