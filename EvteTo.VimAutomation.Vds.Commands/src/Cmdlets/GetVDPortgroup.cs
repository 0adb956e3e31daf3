/*
 * Gets distributed portgroups in one of three ways, chosen by parameter set: by Id, by name and
 * related objects, or from RelatedObject inputs. The related objects are switches, network
 * adapters, host virtual NICs and tags. For the ById and default sets, the cmdlet packs its
 * object-valued parameters into one list. Through CreateWorker it gives that list, the set name,
 * ids and names to a GetVDPortgroupWorker, which sorts the list by type and calls the client's
 * portgroup service. RelatedObject inputs skip that path: ProcessRecordErrorHandled converts them
 * itself and writes the results. At the end, ids and names go to the output helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1.RelatedObject;
using EvteTo.VimAutomation.Vds.Commands.Service;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets
{
    using EvteTo.VimAutomation.Sdk.Interop.V1;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
    using EvteTo.VimAutomation.ViCore.Interop.V1.VirtualDevice;
    using EvteTo.VimAutomation.ViCore.Types.V1;
    using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
    using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
    using EvteTo.VimAutomation.ViCore.Types.V1.VirtualDevice;
    using EvteTo.VimAutomation.Vds.Interop.V1.RelatedObject;
    using EvteTo.VimAutomation.Vds.Types.V1.RelatedObject;
    using EvteTo.VimAutomation.Vds.Types.V1;
    using Sdk.Types.V1.ErrorHandling.VimException;


    #region VDPortgroup

    /// <summary>
    /// Get-VDPortgroup cmdlet; its default parameter set name comes from the local
    /// DefaultParameterSet constant.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VDPortgroup", DefaultParameterSetName = DefaultParameterSet, ConfirmImpact = ConfirmImpact.None), OutputType(typeof(Vds.Types.V1.VDPortgroup))]
    public class GetVDPortgroup : VDCmdletBase, ParallelConnectionExecutor
    {
        #region parameters

        /// <summary>
        /// The worker's DoWork switches on these same three constants, so changing one changes
        /// which branch runs for that set.
        /// </summary>
        private const String DefaultParameterSet = "Default";

        private const String IdParameterSet = "ById";

        private const string RelatedObjectParamSet = "RelatedObject";

        /// <summary>
        /// Id is required only in the ById set, declared both through ViParameter and through
        /// Parameter.
        /// </summary>
        [ValidateNotNullOrEmpty, ViParameter(Mandatory = true, ParameterSetName = IdParameterSet),
            Parameter(ParameterSetName = IdParameterSet)]
        public String[] Id { get; set; }

        /// <summary>
        /// Name is positional at index 0 in the default set, so a bare first argument is taken as
        /// portgroup names.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = Constants.ParameterSet.Default), ValidateNotNullOrEmpty]
        public String[] Name { get; set; }

        /// <summary>
        /// NetworkAdapter, VDSwitch and VMHostNetworkAdapter all accept pipeline input in the
        /// default set; PowerShell binds each piped object to the parameter whose type it matches.
        /// </summary>
        [Parameter(ValueFromPipeline = true, ParameterSetName = Constants.ParameterSet.Default), ValidateNotNullOrEmpty]
        public NetworkAdapter[] NetworkAdapter { get; set; }

        [ValidateNotNullOrEmpty, ObnArgumentTransformation(new[] { typeof(Vds.Types.V1.VDSwitch) }, Critical = true),
         Parameter(ValueFromPipeline = true, ParameterSetName = Constants.ParameterSet.Default)]
        public Vds.Types.V1.VDSwitch[] VDSwitch { get; set; }

        [Parameter(ValueFromPipeline = true, ParameterSetName = Constants.ParameterSet.Default), ValidateNotNullOrEmpty]
        public HostVirtualNic[] VMHostNetworkAdapter { get; set; }

        /// <summary>
        /// Server belongs to the ById and default sets but not to RelatedObject, which does not go
        /// through the worker path.
        /// </summary>
        [ObnArgumentTransformation(new[] { typeof(ViCore.Types.V1.VIServer) }, Critical = true),
         Parameter(ParameterSetName = IdParameterSet),
         Parameter(ParameterSetName = Constants.ParameterSet.Default)]
        public ViCore.Types.V1.VIServer[] Server
        {
            get;
            set;
        }

        /// <summary>
        /// RelatedObject is mandatory and pipeline-bound, and it is the only parameter of its set.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = RelatedObjectParamSet),
         ValidateNotNullOrEmpty]
        public VDPortgroupRelatedObjectBase[] RelatedObject
        {
            get;
            set;
        }

        #region Tags
        /// <summary>
        /// Tag values are transformed into Tag objects and join the object list alongside the other
        /// default-set filters.
        /// </summary>
        [Parameter(ParameterSetName = Constants.ParameterSet.Default),
        ObnArgumentTransformation(new[] { typeof(Tag) }, Critical = true)]
        public Tag[] Tag { get; set; }
        #endregion

        #endregion

        #region Execution override methods

        /// <summary>
        /// Adds objects in a fixed order: switches, host virtual NICs, network adapters, then tags;
        /// moList stays null when none are given, and parameterName lists the parameters found,
        /// comma-joined in the same order.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList,
            out String parameterName, out Boolean isServerParameterObnOnly)
        {
            var objects = new List<VIObjectCoreInterop>();
            moList = null;

            var parametersFound = new List<String>();

            if( ! CommonUtil.IsEmpty(VDSwitch) )
            {
                parametersFound.Add(Constants.Parameter.VDSwitch);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch));
            }
            if ( !CommonUtil.IsEmpty(VMHostNetworkAdapter) )
            {
                parametersFound.Add(Constants.Parameter.VMHostNetworkAdapter);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(VMHostNetworkAdapter));
            }
            if ( !CommonUtil.IsEmpty(NetworkAdapter) )
            {
                parametersFound.Add(Constants.Parameter.NetworkAdapter);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(NetworkAdapter));
            }

            #region Tags

            if ( !CommonUtil.IsEmpty(Tag) )
            {
                parametersFound.Add(Constants.Parameter.Tag);
                objects.AddRange(MoHelper.ConvertToVersion<VIObjectCoreInterop>(Tag));
            }

            #endregion

            if ( objects.Count > 0 )
            {
                moList = objects.ToArray();
            }

            parameterName = String.Join(",", parametersFound.ToArray());
            isServerParameterObnOnly = false;
        }

        /// <summary>
        /// In the RelatedObject set, inputs are handled here and the method returns before
        /// base.ProcessRecordErrorHandled, so that base call is skipped for these records.
        /// </summary>
        protected override void ProcessRecordErrorHandled()
        {
            //Related object
            if ( ParameterSetName == RelatedObjectParamSet )
            {
                GetRelatedPortgroups(RelatedObject);
                return;
            }

            base.ProcessRecordErrorHandled();
        }

        /// <summary>
        /// The portgroup query runs in GetVDPortgroupWorker, so this override only throws if it is
        /// ever reached.
        /// </summary>
        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            //n/a
            throw new NotImplementedException("The cmdlet logic is implemented in GetVDPortgroupWorker class");
        }

        /// <summary>
        /// Only VDPortgroupRelatedObject inputs produce output, and other subclasses of the base
        /// type are skipped without an error. A VimException for one input goes to the core error
        /// service and the loop moves on to the next input, while other exception types are not
        /// caught here.
        /// </summary>
        private void GetRelatedPortgroups(IEnumerable<VDPortgroupRelatedObjectBase> relatedObjects)
        {
            foreach ( var relatedObject in relatedObjects )
            {
                try
                {
                    var portgroupRelatedObject = relatedObject as VDPortgroupRelatedObject;
                    if ( portgroupRelatedObject != null )
                    {
                        // Each portgroup from ToVDPortgroup is written on its own, so one input
                        // can yield several portgroups or none.
                        foreach ( var portgroup in portgroupRelatedObject.ToVDPortgroup() )
                        {
                            WriteObject(portgroup);
                        }
                    }
                }
                catch ( VimException vimException )
                {
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
                }
            }
        }

        /// <summary>
        /// Passes the requested ids and names, with VIObject's Id and Name properties, to the
        /// output helper's ReportErrorIfNotFound, and only then runs the base end processing.
        /// </summary>
        protected override void EndProcessingErrorHandled()
        {
            _outputHelper.ReportErrorIfNotFound(Id, typeof(Sdk.Types.V1.VIObject).GetProperty(Constants.Parameter.Id));
            _outputHelper.ReportErrorIfNotFound(Name, typeof(Sdk.Types.V1.VIObject).GetProperty(Constants.Parameter.Name));

            base.EndProcessingErrorHandled();
        }
 
        #endregion

        #region Parallel execution methods
        /// <summary>
        /// Only the set name, Id and Name are passed as plain values; the switch, NIC, adapter and
        /// tag filters travel inside moList.
        /// </summary>
        public CmdletWorker CreateWorker(ThreadSafeList outputSink, String connectionId, List<VIObjectCoreInterop> moList)
        {
            return new GetVDPortgroupWorker(ParameterSetName, Id, Name, moList, connectionId, outputSink);
        }

        public void WriteOutput(Object obj)
        {
            WriteObject(obj);
        }

        #endregion

        /// <summary>
        /// Runs the portgroup query for one connection, with inputs sorted by type in its
        /// constructor.
        /// </summary>
        public class GetVDPortgroupWorker : VDCmdletWorker
        {
            #region private members

            /// <summary>
            /// Selects which service call DoWork makes.
            /// </summary>
            private readonly String _parameterSetName;

            private readonly String[] _id;

            private readonly String[] _name;

            //optional
            private readonly NetworkAdapterInterop[] _networkAdapters;

            //optional
            private readonly Vds.Interop.V1.VDSwitchInterop[] _distributedSwitches;

            //optional
            private readonly HostVirtualNicInterop[] _hostVirtualNics;
            #region Tag
            /// <summary>
            /// Tags are kept as a list rather than an array and are converted with
            /// MoHelper.ConvertToVersion only when the query is made.
            /// </summary>
            private readonly List<TagInterop> _tagList;
            #endregion
            #endregion

            /// <summary>
            /// Sorts moList by type in the order network adapter, distributed switch, host virtual
            /// NIC, tag. The continue statements make the first matching check win, and items of
            /// any other type are ignored. A null or empty list leaves every collection empty,
            /// never null.
            /// </summary>
            public GetVDPortgroupWorker(
                String parameterSetName,
                String[] id,
                String[] name,
                List<VIObjectCoreInterop> moList,
                String connectionId,
                ThreadSafeList outputSink) : base(outputSink, connectionId, moList)
            {
                _parameterSetName = parameterSetName;
                _id = id;
                _name = name;

                var networkAdapters = new List<NetworkAdapterInterop>();
                var distributedSwitches = new List<Vds.Interop.V1.VDSwitchInterop>();
                var hostVirtualNics = new List<HostVirtualNicInterop>();
                #region Tag
                var tags = new List<TagInterop>();
                #endregion
                if( !CommonUtil.IsEmpty(moList) )
                {
                    foreach ( var mo in moList )
                    {
                        if ( mo is NetworkAdapterInterop )
                        {
                            networkAdapters.Add(mo as NetworkAdapterInterop);
                            continue;
                        }
                        
                        if ( mo is DistributedSwitchInterop )
                        {
                            distributedSwitches.Add(mo as Vds.Interop.V1.VDSwitchInterop);
                            continue;
                        }

                        if( mo is HostVirtualNicInterop )
                        {
                            hostVirtualNics.Add(mo as HostVirtualNicInterop);
                            continue;
                        }
                        #region Tag
                        if( mo is TagInterop )
                        {
                            var tag = mo as TagInterop;
                            tags.Add(tag);
                        }
                        #endregion
                    }
                }

                _networkAdapters = networkAdapters.ToArray();
                _distributedSwitches = distributedSwitches.ToArray();
                _hostVirtualNics = hostVirtualNics.ToArray();
                #region Tag
                _tagList = tags;
                #endregion
            }

            #region Execution

            protected override List<EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop> DoWork(List<EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop> moList)
            {
                IEnumerable<VDPortgroupInterop> portgroups;

                // Example: ById calls the id lookup only; Default passes names and all typed
                // filters together; RelatedObject or any unrecognized name leaves portgroups null,
                // so nothing is written.
                switch ( _parameterSetName )
                {
                    case IdParameterSet:
                        {
                            portgroups = Client.VDPortgroupService.GetVDPortgroup(_id);
                        }
                        break;
                    case RelatedObjectParamSet:
                        {
                            //the cmdlet will handle this

                            portgroups = null;
                        }
                        break;
                    case DefaultParameterSet:
                        {
                            #region Tag
                            // Filters that were not given arrive as empty arrays or an empty tag
                            // list, never null.
                            portgroups = Client.VDPortgroupService.GetVDPortgroup(
                                _name,
                                _networkAdapters,
                                _distributedSwitches,
                                _hostVirtualNics,
                                MoHelper.ConvertToVersion<TagInterop>(_tagList));
                                 #endregion
                        }
                        break;
                    default:
                        {
                            portgroups = null;
                        }
                        break;
                }

                // Each portgroup is written separately, and no tasks are returned.
                if ( portgroups != null )
                {
                    foreach ( var portgroup in portgroups )
                    {
                        WriteOutput(portgroup);
                    }
                }
                return null;
            }

            #endregion
        }
    }

    #endregion
}
