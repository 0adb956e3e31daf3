/*
 * Reads the override policy of distributed port groups and writes it to the pipeline. The cmdlet
 * itself only turns the bound VDPortgroup argument into an interop object list. The
 * parallel-connection code then calls CreateWorker with a connection id and an object list, and
 * that worker's DoWork makes one service call for all of its port groups. The cmdlet's own DoWork
 * override throws, so the work has to run through the worker path.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;
using EvteTo.VimAutomation.ViCore.Types.V1;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
   [Cmdlet(VerbsCommon.Get, "VDPortgroupOverridePolicy", DefaultParameterSetName = "Default")]
   [OutputType(typeof(VDPortgroupOverridePolicy))]
   public class GetVDPortgroupOverridePolicy : VDCmdletBase, ParallelConnectionExecutor
   {
      #region Cmdlet parameters

      [Parameter(ValueFromPipeline = true, ParameterSetName = "Default", Mandatory = true, Position = 0)]
      [ObnArgumentTransformation(typeof(VDPortgroup))]
      [ValidateNotNullOrEmpty()]
      [ViParameter(Mandatory = true)]
      public VDPortgroup[] VDPortgroup { get; set; }

      [Parameter(ParameterSetName = "Default")]
      [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
      public VIServer[] Server { get; set; }

      #endregion

      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList,
                                                            out string parameterName,
                                                            out bool isServerParameterObnOnly)
      {
         // MoHelper converts the port group array into the interop list the base class works with,
         // and "VDPortgroup" is reported as the parameter it came from.
         moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortgroup);
         parameterName = "VDPortgroup";
         isServerParameterObnOnly = false;
      }

      #region ParallelConnectionHandler members

      public void WriteOutput(object obj)
      {
         WriteObject(obj);
      }

      /// <summary>
      /// VDCmdletBase requires this override, but it is not used for this cmdlet; any call to it
      /// throws, because the work is done in GetVDPortgroupOverridePolicyWorker.DoWork.
      /// </summary>
      protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
      {
         throw new NotImplementedException("The cmdlet logic is implemented in GetVDPortgroupWorker class");
      }

      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         // The worker receives this connection's objects and writes its results into outputSink
         // rather than straight to the pipeline.
         return new GetVDPortgroupOverridePolicyWorker(moList, connectionId, outputSink);
      }

      #endregion

      public class GetVDPortgroupOverridePolicyWorker : VDCmdletWorker
      {
         private readonly VDPortgroupInterop[] _portgroups;

         public GetVDPortgroupOverridePolicyWorker(List<VIObjectCoreInterop> moList, string connectionId, ThreadSafeList outputSink)
            : base(outputSink, connectionId, moList)
         {
            // The list is downcast once, at construction, so DoWork can pass a typed array. Every
            // entry is expected to be a port group interop, because the list is built from the
            // VDPortgroup parameter.
            _portgroups = CommonUtil.DowncastList<VIObjectCoreInterop, VDPortgroupInterop>(moList)
                              .ToArray();
         }

         protected override List<ViCore.Interop.V1.Task.TaskInterop> DoWork(List<ViCore.Interop.V1.VIObjectCoreInterop> moList)
         {
            // A single call fetches the policies for every port group on this connection. A null
            // result writes nothing.
            var policies = Client.VDPolicyService.GetVDPortgroupOverridePolicy(_portgroups);

            if (policies != null)
            {
               WriteOutput(policies, true);
            }

            // No task list is returned, because the read finishes inside this call.
            return null;
         }
      }

   }
}
