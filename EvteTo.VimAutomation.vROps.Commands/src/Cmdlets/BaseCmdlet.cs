#region using

using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.vROps.Commands.Util.PSSession;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.Sdk.Interop.V1;

#endregion using

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
    /// <summary>
    /// Base class for all cmdlets.
    /// </summary>
    public abstract class BaseCmdlet : Sdk.Util10Ps.BaseCmdlet.BaseCmdlet
    {
        /// <summary>
        /// Invoke lambda expression to test client-side filters defined on cmdlet parameters
        /// </summary>
        private Func<object, object, bool> TestClientSideFilter;

        #region Servers

        /// <summary>
        /// Gets the server list from the 'Server' parameter of the cmdlet.
        /// </summary>
        /// <returns>
        /// The connection list obtained from the 'Server' parameter of the cmdlet,
        /// or null if no such parameter is defined.
        /// </returns>
        /// <seealso cref="Sdk.Util10Ps.BaseCmdlet.BaseCmdlet.ConnectionListFromParameter"/>
        public override List<Sdk.Types.V1.VIConnection> ConnectionListFromParameter
        {
            get
            {
                List<Sdk.Types.V1.VIConnection> servers = null;

                // The property is looked up by name on the runtime type, so a cmdlet without a
                // "Server" property yields null rather than an empty list.
                PropertyInfo serverPropertyInfo = this.GetType().GetProperty("Server");

                if (serverPropertyInfo != null)
                {
                    var serverPara = serverPropertyInfo.GetValue(this, null);
                    // A "Server" property whose element type is not OMServer, such as the string
                    // array on the connect cmdlet, is ignored here.
                    if (serverPara != null && IsVIConnectionParameter(serverPropertyInfo))
                    {
                        // The cast matches the declared property type: an array property is cast
                        // as a whole, a scalar one is wrapped in a one-element array.
                        var serverList = serverPropertyInfo.PropertyType.IsArray
                                              ? (Sdk.Types.V1.VIConnection[]) serverPara
                                              : new[] {(Sdk.Types.V1.VIConnection) serverPara};

                        servers = new List<Sdk.Types.V1.VIConnection>(serverList);
                    }
                }

                return servers;
            }
        }

        #endregion Servers

        /// <summary>
        /// Gets flag indicating whether obsolete warnings should be
        /// displayed switch is not set.
        /// Inheriting classes can override the default behavior
        /// </summary>
        protected override bool DisplayObsoleteWarnings
        {
            get
            {
                return SettingsManager.DisplayObsoleteWarnings;
            }
        }

        protected override List<Sdk.Types.V1.VIConnection> TryGetDefaultConnectionList()
        {
            OMServer[] servers = ConnectionManager.GetDefaultSeversFromPSVariable(this.SessionState);

            // With no default servers in the session this raises the not-connected error, so the
            // cast below never sees a null array.
            if (servers == null || servers.Length == 0)
            {
                MessageHelper.ThrowNotConnectedError();
            }

            return servers.Cast<Sdk.Types.V1.VIConnection>().ToList();
        }

        protected sealed override List<TaskInterop> DoWork(Sdk.Types.V1.VIConnection connection, List<VIObjectCoreInterop> moList)
        {
            OMClient client = null;

            if (connection != null)
            {
                // A null connection passes a null client to the derived DoWork, which has to
                // handle that case.
                client = OMCommandsComponentImpl.OMCoreComponentService.ClientManager.GetClientByConnectionId(connection.Id);
            }

            return DoWork(client, moList);
        }

        protected abstract List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList);

        protected static bool IsVIConnectionParameter(PropertyInfo parameter)
        {
            // Both OMServer and OMServer[] parameters count, because the element type is tested
            // for array properties.
            var type = parameter.PropertyType.IsArray
                              ? parameter.PropertyType.GetElementType()
                              : parameter.PropertyType;
            return typeof(OMServer).IsAssignableFrom(type);
        }

        /// <summary>
        /// Invokes lambda expression to test client-side filters defined on cmdlet parameters.
        /// Inheriting classes calls <c>base.WriteObject</c>, which is shadowed by this method.
        /// </summary>
        /// <param name="obj">The object to pass to the lambda expression to execute filters.</param>
        protected new void WriteObject(object obj)
        {
            if (TestClientSideFilter == null)
            {
                // The filter is built once per cmdlet instance from its type and then reused for
                // every output object.
                TestClientSideFilter = ClientSideFilterBuilder.Build(this.GetType());
            }

            // Objects that fail the filter are dropped without any message.
            if (TestClientSideFilter(obj, this))
            {
                base.WriteObject(obj);
            }
        }
    }
}
