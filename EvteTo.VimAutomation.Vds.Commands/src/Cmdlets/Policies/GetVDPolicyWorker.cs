/*
 * Runs one policy query for one connection. The constructor sorts the managed objects into
 * switches, port groups and ports. DoWork passes the first non-empty group to the reader delegate
 * supplied for that kind and writes every returned policy as output. It returns no tasks.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.Vds.Types.V1.Policy;

namespace EvteTo.VimAutomation.Vds.Commands.Cmdlets.Policies
{
    public class GetVDPolicyWorker : VDCmdletWorker
    {
        /// <summary>
        /// One reader per object kind, each taking the whole array and returning the policies for
        /// it.
        /// </summary>
        public delegate IEnumerable<VDSwitchPolicy> RetrieveFromSwitchesHandler(VDSwitchInterop[] switches);
        public delegate IEnumerable<VDPortgroupPolicy> RetrieveFromPortgroupsHandler(VDPortgroupInterop[] portgroups);
        public delegate IEnumerable<VDPortPolicy> RetrieveFromPortsHandler(VDPortInterop[] ports);
        private readonly VDSwitchInterop[] _switches;
        private readonly VDPortgroupInterop[] _portgroups;
        private readonly VDPortInterop[] _ports;
        private readonly GetVDPolicyWorker.RetrieveFromSwitchesHandler _switchesHandler;
        private readonly GetVDPolicyWorker.RetrieveFromPortgroupsHandler _portgroupsHandler;
        private readonly GetVDPolicyWorker.RetrieveFromPortsHandler _portsHandler;
        public GetVDPolicyWorker(List<VIObjectCoreInterop> moList, RetrieveFromSwitchesHandler switchesHandler,
            RetrieveFromPortgroupsHandler portgroupsHandler, RetrieveFromPortsHandler portsHandler,
            string connectionId, ThreadSafeList outputSink)
            : base(outputSink, connectionId, moList)
        {
            _switchesHandler = switchesHandler;
            _portgroupsHandler = portgroupsHandler;
            _portsHandler = portsHandler;
            var switchesList = new List<VDSwitchInterop>();
            var portgroupsList = new List<VDPortgroupInterop>();
            var portsList = new List<VDPortInterop>();

            // A null or empty moList leaves all three arrays empty, and DoWork then writes
            // nothing.
            if (!CommonUtil.IsEmpty(moList))
            {
                foreach (var vdObject in moList)
                {
                    // Objects that match none of the three types are dropped.
                    if (vdObject is DistributedSwitchInterop)
                    {
                        switchesList.Add((VDSwitchInterop)vdObject);
                    }
                    else if (vdObject is DistributedPortGroupInterop)
                    {
                        portgroupsList.Add((VDPortgroupInterop)vdObject);
                    }
                    else if (vdObject is VDPortInterop)
                    {
                        portsList.Add((VDPortInterop)vdObject);
                    }
                }
            }
            _switches = switchesList.ToArray();
            _portgroups = portgroupsList.ToArray();
            _ports = portsList.ToArray();
        }
        protected override List<EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop> DoWork(List<EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop> moList)
        {
            // Only one group is read, checked in the order switches, port groups, ports. The
            // moList argument is not used here.
            if (CommonUtil.HasValue(_switches))
            {
                foreach (var vdPolicy in _switchesHandler(_switches))
                {
                    WriteOutput(vdPolicy);
                }
            }
            else if (CommonUtil.HasValue(_portgroups))
            {
                foreach (var vdPolicy in _portgroupsHandler(_portgroups))
                {
                    WriteOutput(vdPolicy);
                }
            }
            else if (CommonUtil.HasValue(_ports))
            {
                foreach (var vdPolicy in _portsHandler(_ports))
                {
                    WriteOutput(vdPolicy);
                }
            }
            // Policies go to the output sink. No task list is returned.
            return null;
        }
    }
}
