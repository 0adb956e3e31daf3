/*
 * Lists PI datacenters, optionally filtered by name, across target connections in parallel.
 * CreateWorker builds one worker per connection. Each worker queries the datacenter service and
 * writes every result to the shared sink, and WriteOutput forwards objects to the pipeline. After
 * all connections finish, EndProcessingErrorHandled passes the requested names to the output
 * helper. The cmdlet-level DoWork only throws.
 */
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.PCloud.Commands.Util;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Types;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.PCloud.Commands.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, CmdletNouns.PIDatacenter, ConfirmImpact = ConfirmImpact.None)]
    [OutputType(typeof(PIDatacenter))]
    public class GetPIDatacenter : Cmdlets.PIBaseCmdlet, ParallelConnectionExecutor
    {

        /// <remarks>
        /// Must be compatible with the return value of  GetConnectionListFromParameter 
        /// </remarks>
        #region Parameters

        [Parameter(Position = 0)]
        [ValidateNotNullOrEmpty]
        public string[] Name { get; set; }

        /// <summary>
        /// Read by name through reflection in the base class to choose connections.
        /// </summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(PIServer), Critical = true)]
        public PIServer[] Server { get; set; }
        #endregion
        protected override List<TaskInterop> DoWork(
                PIClient client, List<VIObjectCoreInterop> moList)

        {
            throw new System.NotImplementedException("The cmdlet logic is implemented in GetOrgVdcWorker class");
        }

        protected override void EndProcessingErrorHandled()
        {
            // The requested names and the NamedObject.Name property go to the output helper before
            // base end processing runs.
            _outputHelper.ReportErrorIfNotFound(Name, typeof(NamedObject).GetProperty("Name"));
            base.EndProcessingErrorHandled();
        }


        #region ParallelConnectionExecutor Members

        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            // Every worker gets the same Name filter; the cmdlet's moList is not passed on.
            return new GetPIDatacenterWorker(outputSink, connectionId, Name);
        }

        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        public class GetPIDatacenterWorker : PICmdletWorker
        {
            private readonly string[] _name;

            public GetPIDatacenterWorker(ThreadSafeList sink, string connectionId, string[] name)
                    : base(sink, connectionId, null)
            {
                _name = name;
            }

            protected override List<TaskInterop> DoWork(List<PIObjectCoreInterop> moList)
            {
                // The whole Name array, or null when Name was not bound, goes to the service in
                // one call per connection.
                var datacenterList = Client.DatacenterService.GetPIDatacenters(_name);
                foreach (PIDatacenterInterop datacenter in datacenterList)
                {
                    WriteOutput(datacenter);
                }

                return null;
            }

        }

        #endregion

    }
}
