using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Host;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Commands.Util.PSSession
{
    /// <summary>
    /// Keeps the default OM servers of a PowerShell session in the session variable
    /// global:DefaultOMServers, most recently connected first.
    /// </summary>
    public static class ConnectionManager
    {
        public const string DefaultOMServersVariableName = "global:DefaultOMServers";

        /// <summary>
        /// The default servers of the session; an empty array when there are none.
        /// </summary>
        public static OMServer[] GetDefaultSeversFromPSVariable(SessionState sessionState)
        {
            var servers = new List<OMServer>();
            var variable = sessionState.PSVariable.Get(DefaultOMServersVariableName);
            if (variable != null && variable.Value != null)
            {
                // PowerShell may wrap the array and each item in a PSObject, so both levels are
                // unwrapped.
                var value = Unwrap(variable.Value);
                foreach (var item in value as Array ?? new[] { value })
                {
                    var versioned = Unwrap(item) as VersionedObjectInterop;
                    if (versioned != null && versioned.IsConvertableTo(typeof(OMServer)))
                    {
                        servers.Add(versioned.ConvertToVersion<OMServer>());
                    }
                }
            }
            return servers.ToArray();
        }

        /// <summary>
        /// Puts server at the front of the default servers; an earlier entry for the same
        /// connection is replaced.
        /// </summary>
        public static void AddServerToDefaultServersPSVariables(OMServer server, SessionState sessionState, PSHost host)
        {
            var servers = new List<OMServer>(GetDefaultSeversFromPSVariable(sessionState));
            servers.RemoveAll(existing => existing.Id == server.Id);
            servers.Insert(0, server);
            // AllScope makes the variable visible in every child scope of the session.
            sessionState.PSVariable.Set(new PSVariable(DefaultOMServersVariableName, servers.ToArray(), ScopedItemOptions.AllScope));
        }

        /// <summary>
        /// Removes the entries for the connection of server from the default servers.
        /// </summary>
        public static void RemoveServerFromDefaultServersPSVariables(OMServer server, SessionState sessionState, PSHost host)
        {
            var servers = new List<OMServer>(GetDefaultSeversFromPSVariable(sessionState));
            if (servers.RemoveAll(existing => existing.Id == server.Id) > 0)
            {
                sessionState.PSVariable.Set(DefaultOMServersVariableName, servers.ToArray());
            }
        }

        private static object Unwrap(object value)
        {
            var psObject = value as PSObject;
            return psObject != null ? psObject.BaseObject : value;
        }
    }
}
