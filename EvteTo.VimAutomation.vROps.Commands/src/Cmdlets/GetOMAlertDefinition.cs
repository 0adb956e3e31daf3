/*
 * Retrieves vRealize Operations alert definitions, by id or by name, from each selected server
 * connection. The cmdlet only declares parameters and builds one GetOMAlertDefinitionWorker per
 * connection through CreateWorker. That nested worker makes the service call and writes the
 * results to the shared output sink. At the end of processing, the names, adapter kinds and
 * resource kinds that were given are passed to the output helper's not-found reporting.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using OMAlertDefinition = EvteTo.VimAutomation.vROps.Types.V1.OMAlertDefinition;
using OMCriticality = EvteTo.VimAutomation.vROps.Types.V1.OMCriticality;
using OMImpact = EvteTo.VimAutomation.vROps.Types.V1.OMImpact;
using System.Management.Automation;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// This cmdlet retrieves the alert definitions on one or more vROPs servers.
    /// </summary>
    [OutputType(typeof(OMAlertDefinition))]
    [Cmdlet(VerbsCommon.Get, "OMAlertDefinition", DefaultParameterSetName = DEFAULTSET_PARAMETER_SET)]
    public class GetOMAlertDefinition : BaseCmdlet, ParallelConnectionExecutor
    {
        /// <summary>
        /// These are the parameter set names. The worker compares the bound ParameterSetName string
        /// against these same constants, so renaming one changes which branch of the worker runs.
        /// </summary>
        private const string IDSET_PARAMETER_SET = "IdSet";
        private const string DEFAULTSET_PARAMETER_SET = "DefaultSet";


        /// <summary>
        /// Gets or sets the id for Id Parameter Set.
        /// </summary>
        [Parameter(ParameterSetName = IDSET_PARAMETER_SET, Mandatory = true)]
        public string[] Id { get; set; }

        /// <summary>
        /// Gets or sets the impact.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        public OMImpact[] Impact { get; set; }

        /// <summary>
        /// Gets or sets the criticality.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        public OMCriticality[] Criticality { get; set; }

        /// <summary>
        /// Gets or sets the resource kind.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        public string[] ResourceKind { get; set; }

        /// <summary>
        /// Gets or sets the adapter kind.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        public string[] AdapterKind { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [ObnArgumentTransformation(typeof(OMAlertType), Critical = true)]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        public OMAlertType[] Type { get; set; }

        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        [EvteTo.VimAutomation.vROps.Commands.Util.ClientSideFilter]
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET)]
        [ObnArgumentTransformation(typeof(OMAlertSubtype), Critical = true)]
        public OMAlertSubtype[] SubType { get; set; }

        /// <summary>
        /// Gets or sets the alert definition name.
        /// </summary>
        [Parameter(ParameterSetName = DEFAULTSET_PARAMETER_SET, Position = 0)]
        public string[] Name { get; set; }

        /// <Summary>
        /// Gets or sets the vRealize Operations server(s) from which the Cmdlet should try to get the alert definitions(s).
        /// </Summary>
        [Parameter]
        [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
        public new OMServer[] Server { get; set; }

        public void WriteOutput(object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// Always throws. Queries run per connection through CreateWorker and the worker's DoWork
        /// instead of this entry point.
        /// </summary>
        protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
        {
            throw new NotImplementedException("The cmdlet logic is implemented in GetOMAlertWorker class");
        }

        /// <summary>
        /// Name values are reported without a property. AdapterKind and ResourceKind values go with
        /// the OMAlertDefinition property of the same name, fetched by reflection, and GetProperty
        /// returns null if that property is renamed. Id values are not reported here, and the base
        /// handling runs last.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            _outputHelper.ReportErrorIfNotFound(Name);
            _outputHelper.ReportErrorIfNotFound(AdapterKind, typeof(OMAlertDefinition).GetProperty("AdapterKind"));
            _outputHelper.ReportErrorIfNotFound(ResourceKind, typeof(OMAlertDefinition).GetProperty("ResourceKind"));
            base.EndProcessingErrorHandled();
        }

        public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
        {
            // Only the parameter set name, Id and Name reach the worker. Impact, Criticality,
            // ResourceKind, AdapterKind, Type and SubType are marked ClientSideFilter and are not
            // passed on.
            var worker = new GetOMAlertDefinitionWorker(ParameterSetName, outputSink, connectionId,
                                                        moList, Id, Name);
            return worker;
        }

        /// <summary>
        /// Runs the query for one connection, holding the cmdlet's Id and Name arrays and the
        /// parameter set name as they were when CreateWorker ran.
        /// </summary>
        public class GetOMAlertDefinitionWorker : OMCmdletWorker
        {
            private readonly string[] _id;
            private readonly string[] _name;
            private readonly string _parameterSetName;

            public GetOMAlertDefinitionWorker(string parameterSetName, ThreadSafeList outputSink, string connectionId,
                                              List<VIObjectCoreInterop> moList, string[] id, string[] name)
                : base(outputSink, connectionId, moList)
            {
                _parameterSetName = parameterSetName;
                _id = id;
                _name = name;
            }

            /// <summary>
            /// Picks the service call from the parameter set: IdSet queries by id, DefaultSet
            /// queries by name, and any other set name writes nothing. An OMException is passed to
            /// the error service instead of leaving the method, while other exceptions still
            /// propagate. Returns null because no tasks are created.
            /// </summary>
            protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
            {
                try
                {
                    if (_parameterSetName == IDSET_PARAMETER_SET)
                    {
                        WriteOutput(Client.OmAlertService.GetOMAlertDefinitionById(_id), true);
                    }
                    else if (_parameterSetName == DEFAULTSET_PARAMETER_SET)
                    {
                        // Name is optional in DefaultSet, so _name is null when the cmdlet runs
                        // without names.
                        WriteOutput(Client.OmAlertService.GetOMAlertDefinitionByName(_name), true);
                    }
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
