/*
 * Gets distributed virtual ports, narrowed by switch, portgroup, port key and three state
 * switches. The cmdlet gathers the switch and portgroup arguments into one object list. Through
 * CreateWorker it hands that list and the filter values to a GetVDPortWorker for a connection id.
 * The worker splits the list back into switches and portgroups, asks the client's portgroup
 * service for ports, and writes any result to its output sink. The cmdlet's own DoWork only
 * throws, and at the end the requested keys go to the output helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Interop.V1;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
    using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
    using EvteTo.VimAutomation.Sdk.Interop.V1;
    using EvteTo.VimAutomation.ViCore.Types.V1;
    using EvteTo.VimAutomation.Vds.Commands.Service;
    using EvteTo.VimAutomation.Vds.Interop;
    using EvteTo.VimAutomation.Vds.Types;

    #region VDPort

    /// <summary>
    /// Get-VDPort cmdlet; every parameter, Server included, belongs to the one default parameter
    /// set, so any combination of them may be given together.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VDPort", DefaultParameterSetName = Constants.ParameterSet.Default, ConfirmImpact = ConfirmImpact.None), OutputType(typeof(Vds.Types.V1.VDPort))]
    public class GetVDPort : VDCmdletBase, ParallelConnectionExecutor
    {
        #region parameters

        /// <summary>
        /// Takes portgroups from the pipeline or by name; the argument transformation is given
        /// VDSwitch as its context parameter, marked optional.
        /// </summary>
        [ValidateNotNullOrEmpty, ObnArgumentTransformation(new[] { typeof(Vds.Types.V1.VDPortgroup) }, ContextPrincipalName = Constants.Parameter.VDSwitch,
            ContextOptional = true, Critical = true), Parameter(ValueFromPipeline = true, ParameterSetName = Constants.ParameterSet.Default)]
        public Vds.Types.V1.VDPortgroup[] VDPortgroup { get; set; }

        [ValidateNotNullOrEmpty, ObnArgumentTransformation(new[] { typeof(Vds.Types.V1.VDSwitch) }, Critical = true),
         Parameter(ValueFromPipeline = true, ParameterSetName = Constants.ParameterSet.Default)]
        public Vds.Types.V1.VDSwitch[] VDSwitch { get; set; }

        /// <summary>
        /// Key is positional at index 0, so a bare first argument is bound as one or more port
        /// keys.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = Constants.ParameterSet.Default), ValidateNotNullOrEmpty]
        public String[] Key { get; set; }

        /// <summary>
        /// ActiveOnly, ConnectedOnly and Uplink reach the service only as true or null; see the
        /// worker's DoWork.
        /// </summary>
        [Parameter(ParameterSetName = Constants.ParameterSet.Default)]
        public SwitchParameter ActiveOnly { get; set; }

        [Parameter(ParameterSetName = Constants.ParameterSet.Default)]
        public SwitchParameter ConnectedOnly { get; set; }

        [Parameter(ParameterSetName = Constants.ParameterSet.Default)]
        public SwitchParameter Uplink { get; set; }

        [ObnArgumentTransformation(new[] { typeof (ViCore.Types.V1.VIServer) }, Critical = true),
         Parameter(ParameterSetName = Constants.ParameterSet.Default)]
        public ViCore.Types.V1.VIServer[] Server { get; set; }

        #endregion

        #region Execution override methods

        /// <summary>
        /// Adds switch objects first, then portgroup objects, each converted to
        /// VIObjectCoreInterop; moList stays null when neither parameter has values, and
        /// parameterName lists the parameters found, comma-joined in that same order.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList,
            out String parameterName, out Boolean isServerParameterObnOnly)
        {
            var objects = new List<VIObjectCoreInterop>();
            moList = null;

            var parametersFound = new List<String>();

            if ( !CommonUtil.IsEmpty(VDSwitch) )
            {
                parametersFound.Add(Constants.Parameter.VDSwitch);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch));
            }
            if ( !CommonUtil.IsEmpty(VDPortgroup) )
            {
                parametersFound.Add(Constants.Parameter.VDPortgroup);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDPortgroup));
            }

            if ( objects.Count > 0 )
            {
                moList = objects.ToArray();
            }

            parameterName = String.Join(",", parametersFound.ToArray());
            isServerParameterObnOnly = false;
        }

        /// <summary>
        /// Forwards a single object to the cmdlet's WriteObject.
        /// </summary>
        public void WriteOutput(Object obj)
        {
            WriteObject(obj);
        }

        /// <summary>
        /// The port query runs in GetVDPortWorker, so this override only throws if it is ever
        /// reached.
        /// </summary>
        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            //n/a
            throw new NotImplementedException("The cmdlet logic is implemented in GetVDPortgroupWorker class");
        }

        /// <summary>
        /// Captures Key and the three switches at this point and passes them, with the given
        /// connection id, object list and output sink, to a new worker.
        /// </summary>
        public CmdletWorker CreateWorker(ThreadSafeList outputSink, String connectionId, List<VIObjectCoreInterop> moList)
        {
            return new GetVDPortWorker(Key, ActiveOnly, ConnectedOnly, Uplink, moList, connectionId, outputSink);
        }

        /// <summary>
        /// After all records are processed, passes the requested keys and VDPort's Key property,
        /// found by reflection, to the output helper's ReportErrorIfNotFound.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            _outputHelper.ReportErrorIfNotFound(Key, typeof(Vds.Types.V1.VDPort).GetProperty(Constants.Parameter.Key));
        }
   
        #endregion

        /// <summary>
        /// Runs the port query for one connection, using filter values fixed when it is
        /// constructed.
        /// </summary>
        public class GetVDPortWorker : VDCmdletWorker
        {
            #region private members

            private readonly String[] _key;

            private readonly SwitchParameter _active;

            private readonly SwitchParameter _connected;

            private readonly SwitchParameter _uplink;

            private readonly Vds.Interop.V1.VDSwitchInterop[] _switches;

            private readonly Vds.Interop.V1.VDPortgroupInterop[] _portgroups;

            #endregion

            /// <summary>
            /// Sorts moList by type: DistributedSwitchInterop items go to the switch array,
            /// DistributedPortGroupInterop items to the portgroup array, and any other item is
            /// dropped; a null or empty list gives two empty arrays, never null.
            /// </summary>
            public GetVDPortWorker(
                String[] key,
                SwitchParameter active,
                SwitchParameter connected,
                SwitchParameter uplink,
                List<VIObjectCoreInterop> moList,
                String connectionId,
                ThreadSafeList outputSink) : base(outputSink, connectionId, moList)
            {
                _key = key;
                _active = active;
                _connected = connected;
                _uplink = uplink;

                var switches = new List<Interop.V1.VDSwitchInterop>();
                var portgroups = new List<Interop.V1.VDPortgroupInterop>();

                if ( !CommonUtil.IsEmpty(moList) )
                {
                    foreach ( var mo in moList )
                    {
                        if ( mo is ViCore.Interop.V1.Host.Networking.DistributedSwitchInterop )
                        {
                            switches.Add((Interop.V1.VDSwitchInterop)mo);
                        }
                        else if ( mo is ViCore.Interop.V1.Host.Networking.DistributedPortGroupInterop )
                        {
                            portgroups.Add((Interop.V1.VDPortgroupInterop)mo);
                        }
                    }
                }

                _switches = switches.ToArray();
                _portgroups = portgroups.ToArray();
            }

            #region Execution

            /// <summary>
            /// Each switch is sent as true when present and null when omitted, never as false. For
            /// example, passing only -ConnectedOnly gives (null, true, null). Output is written
            /// only when the service returns non-null, and no tasks are returned.
            /// </summary>
            protected override List<ViCore.Interop.V1.Task.TaskInterop> DoWork(List<ViCore.Interop.V1.VIObjectCoreInterop> moList)
            {
                var output = Client.VDPortgroupService.GetVDPort(
                    _switches,
                    _portgroups,
                    _key,
                    _active.IsPresent ? _active : (bool?)null,
                    _connected.IsPresent ? _connected : (bool?)null,
                    _uplink.IsPresent ? _uplink : (bool?)null);

                if ( output != null )
                {
                    WriteOutput(output, true);
                }
                return null;
            }

            #endregion
        }
    }

    #endregion
}
