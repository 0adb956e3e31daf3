/*
 * Ties the generic cmdlet framework to PI connections and clients. Connections come either from a
 * Server property found by reflection or, when none is given, from the global DefaultPIServers
 * variable through a shared SessionStateManager. For each connection the sealed DoWork looks up
 * the matching PIClient and hands it to the subclass's DoWork. It also offers checks that objects
 * belong to the client being worked on.
 */
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1.Service;
using EvteTo.VimAutomation.PCloud.Types;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Util10;
using System;
using System.Collections.Generic;
using Cmdlets = EvteTo.VimAutomation.PCloud.Commands.Cmdlets;
using EvteTo.VimAutomation.PCloud.Commands.Resources;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using System.Linq;

namespace EvteTo.VimAutomation.PCloud.Commands.Cmdlets
{
    public abstract class PIBaseCmdlet : BaseCmdlet
    {
        /// <summary>
        /// One instance for all PI cmdlets; the constant it uses is a compile-time value, so
        /// declaring that constant after this field does not matter.
        /// </summary>
        private static SessionStateManager _sessionStateManager = new SessionStateManager(PCLOUD_SERVERS_VAR_NAME);
        private const string PCLOUD_SERVERS_VAR_NAME = "global:DefaultPIServers";
        
        public static SessionStateManager SessionStateManager { get { return _sessionStateManager; } }

        public PIBaseCmdlet()
        {
            // Replaces the base selector so Obn parameters only contribute PI server connections.
            _obnSelector = new PIObnSelector(this);
        }

        /// <remarks>
        /// Must not return null. Must throw an exception to indicate errors.
        /// </remarks>
        protected override List<VIConnection> TryGetDefaultConnectionList()
        {
            // A missing or empty default list goes to the not-connected error path instead of
            // being returned.
            var servers = SessionStateManager.GetDefaultCloudSeversFromPSVariable<PIServer>(SessionState);
            if (servers == null || servers.Length == 0)
            {
                MessageHelper.ThrowNotConnectedError();
            }
            return servers.UpcastList<PIServer, VIConnection>();
        }

        /// <remarks>
        /// Do not throw an exception from this method. Use Cmdlets.ReportError() instead.
        /// </remarks>
        /// <returns>TaskInterop | null</returns>
        protected sealed override List<TaskInterop> DoWork(VIConnection connection, List<VIObjectCoreInterop> moList)
        {
            PIClient piClient = null;
            if (connection != null)
            {
                // A null connection gives a null client, which the subclass still receives.
                piClient = PIServiceFactory.PICoreService.ClientManager.GetClientByConnectionId(connection.Id);
            }
            return DoWork(piClient, moList);
        }

        /// <summary>
        /// Actual work done by the cmdlet.
        /// </summary>
        protected abstract List<TaskInterop> DoWork(PIClient client, List<VIObjectCoreInterop> moList);

        public override List<VIConnection> ConnectionListFromParameter
        {
            get
            {
                List<VIConnection> connectionListFromParameter = null;

                // Looks up a property literally named Server, so a subclass takes part just by
                // declaring it; a missing property or an unbound value returns null.
                var serverParameter = this.GetType().GetProperty("Server");
                if (serverParameter != null)
                {
                    var val = serverParameter.GetValue(this, null);
                    // Only properties whose type, or array element type, is assignable to
                    // VIConnection count. A PIServer[] of two servers becomes a two-item list
                    // through an array cast; a single-valued property becomes a one-item list.
                    if (val != null && IsVIConnectionParameter(serverParameter))
                    {
                        connectionListFromParameter = new List<VIConnection>(
                            serverParameter.PropertyType.IsArray ?
                                (VIConnection[])val :
                                new[] { (VIConnection)val });
                    }
                }
                return connectionListFromParameter;
            }
        }

        protected static bool IsVIConnectionParameter(System.Reflection.PropertyInfo parameter)
        {
            Type paramType = parameter.PropertyType.IsArray ?
                parameter.PropertyType.GetElementType() :
                parameter.PropertyType;

            return typeof(VIConnection).IsAssignableFrom(paramType);
        }

        protected void AssertSameClient(string[] paramNames, PIClient client, params PIObjectInterop[] objects)
        {
            if (!IsSameClient(client, objects))
            {
                // The message names the checked parameters joined by commas.
                throw new ArgumentException(string.Format(Resources.Strings.PIBaseCmdlet_AssertSameClient,
                                                          string.Join(",", paramNames)));
            }
        }

        protected bool IsSameClient(PIClient client, params PIObjectInterop[] objects)
        {
            // TrueForAll is true for an empty array, so a call with no objects passes; otherwise
            // each object's client must have the given client's connection id.
            return Array.TrueForAll(objects, delegate(PIObjectInterop cloudObjectInterop)
            {
                return cloudObjectInterop.Client.ConnectionId == client.ConnectionId;
            });
        }

        protected override bool DisplayObsoleteWarnings
        {
            get
            {
                return SettingsManager.DisplayObsoleteWarnings;
            }
        }
    }
}
