/*
 * Base for this module's cmdlet workers. It resolves the client for its connection id once, when
 * it is constructed. It adapts the base worker's DoWork, which uses Sdk interop types, to an
 * abstract DoWork that subclasses implement with ViCore interop types.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;

namespace EvteTo.VimAutomation.Vds.Commands.Util
{
    public abstract class VDCmdletWorker : CmdletWorker
    {
        private readonly VDClient _client;

        protected abstract List<ViCore.Interop.V1.Task.TaskInterop> DoWork(List<ViCore.Interop.V1.VIObjectCoreInterop> moList);

        protected VDCmdletWorker(ThreadSafeList outputSink, String connectionId,
            List<Sdk.Interop.V1.VIObjectCoreInterop> moList)
            : base(outputSink, connectionId, moList)
        {
            // The client is looked up once, here; DoWork checks it for null before verifying
            // connectivity.
            _client = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(ConnectionId);
        }

        protected virtual VDClient Client
        {
            [DebuggerStepThrough]
            get { return _client; }
        }

        /// <summary>
        /// Sealed so subclasses cannot bypass it: verifies the connection when a client exists,
        /// downcasts the list, runs the subclass DoWork, then upcasts the tasks it returns.
        /// </summary>
        protected sealed override List<Sdk.Interop.V1.Task.TaskInterop> DoWork(List<Sdk.Interop.V1.VIObjectCoreInterop> moList)
        {
            if ( Client != null )
            {
                Client.VIClient.ConnectivityService.TryVerifyIsConnected();
            }

            var versionedList = CommonUtil.DowncastList<Sdk.Interop.V1.VIObjectCoreInterop, ViCore.Interop.V1.VIObjectCoreInterop>(moList);
            return CommonUtil.UpcastList<ViCore.Interop.V1.Task.TaskInterop, Sdk.Interop.V1.Task.TaskInterop>(DoWork(versionedList));
        }
    }
}
