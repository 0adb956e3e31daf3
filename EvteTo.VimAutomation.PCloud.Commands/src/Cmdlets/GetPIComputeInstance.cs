/*
 * Lists PI compute instances, optionally filtered by region, from each target connection in
 * parallel. The cmdlet itself only supplies a worker per connection through CreateWorker. Each
 * worker queries its connection's instance service and writes the results to the shared output
 * sink, and WriteOutput passes objects on to the pipeline. The cmdlet-level DoWork throws, since
 * all querying lives in the worker.
 */
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.PCloud.Commands.Util;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Types;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.PCloud.Commands.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, CmdletNouns.PIComputeInstance, ConfirmImpact = ConfirmImpact.None)]
    [OutputType(typeof(PIComputeInstance))]
    public class GetPIComputeInstance : Cmdlets.PIBaseCmdlet, ParallelConnectionExecutor
    {

        /// <remarks>
        /// Must be compatible with the return value of  GetConnectionListFromParameter 
        /// </remarks>
        #region Parameters


        [Parameter]
        [ValidateNotNullOrEmpty]
        public string[] Region { get; set; }

        /// <summary>
        /// The base class finds this property by its name through reflection to choose connections,
        /// so renaming it changes which connections are used.
        /// </summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(PIServer), Critical = true)]
        public PIServer[] Server { get; set; }
        #endregion
        protected override List<TaskInterop> DoWork(
                PIClient client, List<VIObjectCoreInterop> moList)

        {
            throw new System.NotImplementedException("The cmdlet logic is implemented in GetPIComputeInstanceWorker class");
        }

        #region ParallelConnectionExecutor Members

        /// <summary>
        /// One worker per connection; moList is not passed on, only the connection id and Region.
        /// </summary>
        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            return new GetPIComputeInstanceWorker(outputSink, connectionId, Region);
        }

        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        public class GetPIComputeInstanceWorker : PICmdletWorker
        {
            private readonly string[] _region;

            /// <summary>
            /// The worker hands null as its item list to the base, since it works from Region
            /// alone.
            /// </summary>
            public GetPIComputeInstanceWorker(ThreadSafeList sink, string connectionId, string[] region)
                    : base(sink, connectionId, null)
            {
                _region = region;
            }

            protected override List<TaskInterop> DoWork(List<PIObjectCoreInterop> moList)
            {
                // Region goes through as given, null when the parameter was not used; the second
                // argument is always null here.
                var instancesList = Client.PIInstanceService.GetPIComputeInstances(_region, null);

                // Each instance goes to the shared sink, not straight to the pipeline.
                foreach (PIComputeInstanceInterop instance in instancesList)
                {
                    WriteOutput(instance);
                }

                return null;
            }
        }

        #endregion

    }
}
