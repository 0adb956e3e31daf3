/*
 * Retrieves alert subtypes from each selected server connection. GetMoListFromCmdletParameter
 * turns the AlertType argument into the object list that the base cmdlet distributes. CreateWorker
 * builds one GetOMAlertSubTypeWorker per connection, and that worker asks the alert service for
 * subtypes by name and writes them to the shared output sink. Ids are checked only at the end,
 * through the output helper's not-found reporting.
 */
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
using OMAlertSubtype = EvteTo.VimAutomation.vROps.Types.V1.OMAlertSubtype;
using OMAlertType = EvteTo.VimAutomation.vROps.Types.V1.OMAlertType;
using OMException = EvteTo.VimAutomation.vROps.Types.V1.OMException;
using System.Management.Automation;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// This cmdlet retrieves the alert subtypes for a specific alert type or based on Id on one or more vROPs servers.
    /// </summary>
    [OutputType(typeof(OMAlertSubtype))]
    [Cmdlet(VerbsCommon.Get, "OMAlertSubType", DefaultParameterSetName = DEFAULT_PARAMETER_SET)]
    public class GetOMAlertSubType : BaseCmdlet, ParallelConnectionExecutor
    {
        /// <summary>
        /// Id is mandatory only in IdParameterSet and belongs to no other set, so binding Id
        /// selects that set.
        /// </summary>
        private const string DEFAULT_PARAMETER_SET = "Default";
        private const string IDPARAMETERSET_PARAMETER_SET = "IdParameterSet";


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, Position = 0)]
        public string[] Name { get; set; }

        /// <summary>
        /// Gets or sets the alert type.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
        [ObnArgumentTransformation(typeof(OMAlertType))]
        public OMAlertType[] AlertType { get; set; }

        /// <summary>
        /// Gets or sets id.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = IDPARAMETERSET_PARAMETER_SET, Mandatory = true)]
        public string[] Id { get; set; }

        /// <Summary>
        /// Gets or sets the vRealize Operations server(s) from which the Cmdlet should try to get the alert subtype(s).
        /// </Summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
        public new OMServer[] Server { get; set; }

        /// <summary>
        /// Always throws; the work goes through CreateWorker instead.
        /// </summary>
        protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
        {
            throw new NotImplementedException("The cmdlet logic is implemented in GetOMAlertWorker class");
        }

        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// The base cmdlet receives the AlertType arguments as its object list, along with the
        /// parameter name they came from. The worker receives that list but does not read it.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList, out string parameterName, out bool isServerParameterObnOnly)
        {
            moList = AlertType.ConvertToVersion<VIObjectCoreInterop>();
            parameterName = "AlertType";
            isServerParameterObnOnly = true;
        }

        /// <summary>
        /// Only Id is reported, together with OMAlertSubtype.Id fetched by reflection.
        /// base.EndProcessingErrorHandled is not called here.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            _outputHelper.ReportErrorIfNotFound(Id, typeof(OMAlertSubtype).GetProperty("Id"));
        }

        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            // Only Name is passed, so Id and AlertType never reach the worker.
            var worker = new GetOMAlertSubTypeWorker(outputSink, connectionId, moList, Name);
            return worker;
        }

        public class GetOMAlertSubTypeWorker : OMCmdletWorker
        {
            private readonly string[] _name;

            public GetOMAlertSubTypeWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList, string[] name)
                : base(outputSink, connectionId, moList)
            {
                _name = name;
            }

            /// <summary>
            /// Makes the same GetOMAlertSubtype call in either parameter set, and in IdParameterSet
            /// Name is unbound, so _name is null there. An OMException goes to the error service
            /// rather than out of the method. Null is returned because no tasks are created.
            /// </summary>
            protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
            {
                try
                {
                    WriteOutput(Client.OmAlertService.GetOMAlertSubtype(_name), true);
                }
                catch (OMException exception)
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
                }
                return null;
            }
        }
    }
}
