/*
 * Base for per-connection PI workers. It resolves the PIClient for the worker's connection once,
 * at construction. Before running, it checks that this client is still connected. It then converts
 * the item list to PI objects and calls the subclass's DoWork.
 */
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using System.Collections.Generic;
using EvteTo.VimAutomation.PCloud.Interop;
using EvteTo.VimAutomation.PCloud.Interop.V1;

namespace EvteTo.VimAutomation.PCloud.Commands.Util
{
    public abstract class PICmdletWorker : CmdletWorker
    {
        private readonly PIClient _client;

        protected PICmdletWorker(ThreadSafeList outputSink, string connectionId, IList<PIObjectCoreInterop> moList)
            : base(outputSink, connectionId, moList.UpcastList<PIObjectCoreInterop, VIObjectCoreInterop>())
        {
            // ConnectionId is set by the base constructor, which runs before this line.
            _client = PIServiceFactory.PICoreService.ClientManager.GetClientByConnectionId(ConnectionId);
        }

        protected virtual PIClient Client
        {
            get { return _client; }
        }

        #region CmdletWorker Members

        protected sealed override List<TaskInterop> DoWork(List<VIObjectCoreInterop> moList)
        {
            // When no client was found the connection check is skipped and the work still runs.
            if (Client != null)
            {
                Client.ConnectivityService.AssertIsConnected();
            }
            return DoWork(moList.DowncastList<VIObjectCoreInterop, PIObjectCoreInterop>());
        }

        #endregion

        /// <summary>
        /// Actual work done by the cmdlet.
        /// </summary>
        protected abstract List<TaskInterop> DoWork(List<PIObjectCoreInterop> moList);
    }
}
