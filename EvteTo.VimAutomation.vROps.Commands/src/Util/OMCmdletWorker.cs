/*
 * Base class for the vROps cmdlet workers. It resolves the client for the worker's connection once
 * at construction and checks that the connection is up before each run. It then hands subclasses
 * the object list narrowed to OMObjectCoreInterop.
 */
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Commands.Util
{
    public abstract class OMCmdletWorker : Sdk.Util10Ps.BaseCmdlet.CmdletWorker
    {
        private readonly OMClient _client;

        protected OMCmdletWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
            : base(outputSink, connectionId, moList)
        {
            _client = OMServiceFactory.OmCoreComponentService.ClientManager.GetClientByConnectionId(ConnectionId);
        }

        protected virtual OMClient Client => _client;

        /// <summary>
        /// Sealed so that every subclass keeps the connection check; the check is skipped when no
        /// client was found.
        /// </summary>
        protected sealed override List<TaskInterop> DoWork(List<VIObjectCoreInterop> moList)
        {
            if (Client != null)
            {
                Client.ConnectionService.AssertConnected();
            }
            return DoWork(moList.DowncastList<VIObjectCoreInterop, OMObjectCoreInterop>());
        }

        protected abstract List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList);

        /// <summary>
        /// Writes each object of a result list individually, with the same flag the subclasses pass
        /// on their single calls.
        /// </summary>
        public void WriteOutput(IEnumerable<OMObjectCore> objectList)
        {
            foreach (OMObjectCore obj in objectList)
            {
                WriteOutput(obj, true);
            }
        }
    }
}
