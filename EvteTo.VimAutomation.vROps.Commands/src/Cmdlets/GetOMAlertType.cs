/*
 * Retrieves alert types from each selected server connection. CreateWorker builds one
 * GetOMAlertTypeWorker per connection, and its DoWork requests alert types by name from the alert
 * service and writes them to the shared output sink. Ids are checked afterwards through the output
 * helper's not-found reporting.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using OMAlertType = EvteTo.VimAutomation.vROps.Types.V1.OMAlertType;
using OMException = EvteTo.VimAutomation.vROps.Types.V1.OMException;
using System.Management.Automation;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// This cmdlet retrieves the alert type or type based on Id on one or more vROPs servers.
    /// </summary>
    [OutputType(typeof(OMAlertType))]
    [Cmdlet(VerbsCommon.Get, "OMAlertType", DefaultParameterSetName = DEFAULT_PARAMETER_SET)]
    public class GetOMAlertType : BaseCmdlet, ParallelConnectionExecutor
    {
        private const string IDSET_PARAMETER_SET = "IdSet";
        private const string DEFAULT_PARAMETER_SET = "Default";


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, Position = 0)]
        public string[] Name { get; set; }


        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = IDSET_PARAMETER_SET, Mandatory = true)]
        public string[] Id { get; set; }

        /// <Summary>
        /// Gets or sets the vRealize Operations server(s) from which the Cmdlet should try to get the alert type(s)
        /// </Summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
        public new OMServer[] Server { get; set; }

        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// Always throws; queries run through CreateWorker and the nested worker instead.
        /// </summary>
        protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
        {
            throw new NotImplementedException("The cmdlet logic is implemented in GetOMAlertWorker class");
        }

        /// <summary>
        /// Reports Id values together with OMAlertType.Id fetched by reflection. Name values are
        /// not reported, and the base method is not called.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            _outputHelper.ReportErrorIfNotFound(Id, typeof(OMAlertType).GetProperty("Id"));
        }

        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            // Only Name is handed over, and in IdSet Name is unbound and therefore null.
            var worker = new GetOMAlertTypeWorker(outputSink, connectionId, moList, Name);
            return worker;
        }

        public class GetOMAlertTypeWorker : OMCmdletWorker
        {
            /// <summary>
            /// Name filter taken from the cmdlet, possibly null.
            /// </summary>
            private readonly string[] _name;

            public GetOMAlertTypeWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList, string[] name)
                : base(outputSink, connectionId, moList)
            {
                _name = name;
            }

            /// <summary>
            /// Issues a single GetOMAlertType call for the whole connection whatever the parameter
            /// set, ignoring moList. An OMException is routed to the error service so it does not
            /// leave the method. Returning null means no tasks were created.
            /// </summary>
            protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
            {
                try
                {
                    WriteOutput(Client.OmAlertService.GetOMAlertType(_name), true);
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
