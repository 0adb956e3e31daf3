using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using OMAlert = EvteTo.VimAutomation.vROps.Types.V1.OMAlert;
using OMAlertDefinition = EvteTo.VimAutomation.vROps.Types.V1.OMAlertDefinition;
using OMAlertSubtype = EvteTo.VimAutomation.vROps.Types.V1.OMAlertSubtype;
using OMAlertType = EvteTo.VimAutomation.vROps.Types.V1.OMAlertType;
using OMCriticality = EvteTo.VimAutomation.vROps.Types.V1.OMCriticality;
using OMException = EvteTo.VimAutomation.vROps.Types.V1.OMException;
using OMImpact = EvteTo.VimAutomation.vROps.Types.V1.OMImpact;
using OMResource = EvteTo.VimAutomation.vROps.Types.V1.OMResource;
using OMUser = EvteTo.VimAutomation.vROps.Types.V1.OMUser;
using System.Management.Automation;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// This cmdlet retrieves the alert on one or more vROPs servers.
    /// </summary>
    [OutputType(typeof(OMAlert))]
    [Cmdlet(VerbsCommon.Get, "OMAlert", DefaultParameterSetName = DEFAULT_PARAMETER_SET)]
    public class GetOMAlert : BaseCmdlet, ParallelConnectionExecutor
    {
        /// <summary>
        /// The set names are matched against ParameterSetName in CreateWorker, so renaming one here
        /// without the other sends every call down no branch of the worker.
        /// </summary>
        private const string IDSET_PARAMETER_SET = "IdSet";
        private const string DEFAULT_PARAMETER_SET = "Default";


        /// <summary>
        /// Gets or sets the Id Set parameter.
        /// </summary>
        [Parameter(ParameterSetName = IDSET_PARAMETER_SET, Mandatory = true)]
        public string[] Id { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        public OMAlertStatus[] Status { get; set; }

        /// <summary>
        /// Gets or sets the impact.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET), ClientSideFilter]
        public OMImpact[] Impact { get; set; }

        /// <summary>
        /// Gets or sets the criticality.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET), ClientSideFilter]
        public OMCriticality[] Criticality { get; set; }

        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, ValueFromPipeline = true)]
        [ObnArgumentTransformation(typeof(OMResource), Critical = true)]
        public OMResource[] Resource { get; set; }

        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET), ClientSideFilter]
        [ObnArgumentTransformation(typeof(OMAlertSubtype), Critical = true)]
        public OMAlertSubtype[] Subtype { get; set; }

        /// <summary>
        /// Gets or sets the assigned user.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, ValueFromPipeline = true), ClientSideFilter]
        [ObnArgumentTransformation(typeof(OMUser), Critical = true)]
        public OMUser[] AssignedUser { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET), ClientSideFilter]
        [ObnArgumentTransformation(typeof(OMAlertType), Critical = true)]
        public OMAlertType[] Type { get; set; }

        /// <summary>
        /// Gets or sets state control.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET), ClientSideFilter]
        public OMAlertControlState[] ControlState { get; set; }

        /// <summary>
        /// Gets or sets alert definition.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, ValueFromPipeline = true), ClientSideFilter]
        [ObnArgumentTransformation(typeof(OMAlertDefinition), Critical = true)]
        public OMAlertDefinition[] AlertDefinition { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, Position = 0)]
        public string[] Name { get; set; }

        /// <Summary>
        /// Gets or sets the vRealize Operations server(s) from which the Cmdlet should try to get the alert(s).
        /// </Summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
        public new OMServer[] Server { get; set; }

        /// <summary>
        /// Runs after all connections finish; only Id values get a not-found error here, names that
        /// match nothing are reported by no one in this method.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            // Each requested Id that no written OMAlert carries in its Id property is reported as
            // not found.
            _outputHelper.ReportErrorIfNotFound(Id, typeof(OMAlert).GetProperty("Id"));
        }

        /// <summary>
        /// Workers write through this so objects from parallel connections reach the pipeline on
        /// the cmdlet's own thread.
        /// </summary>
        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// Never called for this cmdlet; the parallel executor routes work to the worker from
        /// CreateWorker instead.
        /// </summary>
        protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
        {
            throw new NotImplementedException("The cmdlet logic is implemented in GetOMAlertWorker class");
        }

        /// <summary>
        /// Resource objects are the managed objects split across connections, so each worker only
        /// sees resources from its own server.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
        {
            // Resource is null when not bound, and the worker then falls back to a query by name
            // alone.
            moList = Resource.ConvertToVersion<VIObjectCoreInterop>();
            parameterName = "Resource";
            // Server objects are accepted only as objects, not by name, in the Server parameter.
            isServerParameterObnOnly = true;
        }

        /// <summary>
        /// Called once per connection; the two flags are exclusive because ParameterSetName holds
        /// one set at a time.
        /// </summary>
        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            // Only Id, Name and Resource are handed to the worker; the filter parameters marked
            // ClientSideFilter are applied outside it.
            var worker = new GetOMAlertWorker(ParameterSetName == IDSET_PARAMETER_SET, ParameterSetName == DEFAULT_PARAMETER_SET,
                                                  outputSink, connectionId, moList.DowncastList<VIObjectCoreInterop, VIObjectCoreInterop>(),
                                                  Id, Name, Resource);
            return worker;
        }
    }
}
