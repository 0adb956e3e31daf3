using EvteTo.VimAutomation.PCloud.Commands.Cmdlets;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.PCloud.Commands
{
    /// <summary>
    /// ObnSelectors bind powershell cmdlet parameters to server objects.
    /// </summary>
    class PIObnSelector : ObnSelector
    {
        private readonly PIBaseCmdlet _cmdlet;

        public PIObnSelector(PIBaseCmdlet cmdlet)
            : base(cmdlet)
        {
            _cmdlet = cmdlet;
        }

        /// <summary>
        /// Returns connection list, extracted from the dispatchable named parameters (Obn parameters).
        /// Returns null if not a Wrapper cmdlet (declares at least one Obn parameter)
        /// Throws an exception if any of the Obn parameters has no connections.
        /// The cmdlet dispatcher will handle the exception (the cmdlet itself will not be invoked).
        /// </summary>
        /// <returns>Can return a valid list of connections or null. Will throw an exception in case of any error.</returns>
        protected override List<VIConnection> GetConnectionListFromDispatchableParameters()
        {
            // The base can return null for cmdlets without Obn parameters, and the
            // null-conditional keeps that null instead of an empty list.
            var connectionList = base.GetConnectionListFromDispatchableParameters();
            // Skip connections from servers other than PIServers
            return connectionList?.FindAll(connection => DistinguishedName.GetRdnKey(connection.Uid) == "PIServer");
        }
    }
}
