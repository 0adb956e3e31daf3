/*
 * Implements the Get-LicenseDataManager cmdlet. DoWork receives one client connection, checks that
 * the connection is not to an ESX host and that the server API version is at least 5.0, then asks
 * the license service for the license data manager and writes it to the pipeline. Failures at
 * either stage are written as non-terminating errors rather than thrown out of DoWork. Client-side
 * errors come from CreateClientSideException, which formats a message from this assembly's
 * resource strings, keyed by the error id.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.License.Interop;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.License.Commands.Cmdlets
{
    ///<summary>
    /// <para type="synopsis">Gets license data manager.</para>
    /// <para type="description">The Get-LicenseDataManager cmdlet gets license data manager. License data manager allows you to manage vSphere, ESXi, vCenter and other service licenses.</para>
    /// <example>
    /// <para>Param # 1:</para>
    /// <para>
    /// <command:command xmlns:command="clr-namespace:Microsoft.Management.Automation;assembly=System.Management.Automation">
    /// <command:details>
    /// <command:name>Get-LicenseDataManager</command:name>
    /// </command:details>
    /// <maml:description xmlns:maml="http://schemas.microsoft.com/maml/2004/10">
    /// <maml:para>This command returns a license data manager associated with a default connection.</maml:para>
    /// </maml:description>
    /// </command:command>
    /// </para>
    /// </example>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "LicenseDataManager", ConfirmImpact = ConfirmImpact.None)]
    public class GetLicenseDataManager : BaseCmdlet
    {
        /// <summary>
        /// Minimum API version 5.0, passed to IsApiVersionSupported and also used as format
        /// arguments for the old-version error message.
        /// </summary>
        private const int MAJOR_VERSION = 5;
        private const int MINOR_VERSION = 0;

        private VIServer[] _server;

        ///<summary>
        /// <para type="description">Specifies the servers.</para>
        ///</summary>
        [EvteTo.VimAutomation.Sdk.Util10.ObnArgumentTransformation(new Type[] { typeof(VIServer) })]
        [Parameter(Position = 0, ValueFromPipeline = true)]
        public VIServer[] Server
        {
            get { return _server; }
            set { _server = value; }
        }

        /// <summary>
        /// Builds the connection list from the Server values through the inherited
        /// GetConnectionListFromParameter.
        /// </summary>
        public override List<VIConnection> ConnectionListFromParameter
        {
            get
            {
                return GetConnectionListFromParameter(Server);
            }
        }

        /// <summary>
        /// Returns null, so this cmdlet declares no affected object types.
        /// </summary>
        protected override Type[] AffectedObjectTypes
        {
            get
            {
                return null;
            }
        }

        public GetLicenseDataManager()
        {
        }

        /// <summary>
        /// Handles a single client; moList is not read. Every path returns an empty task list
        /// because the result is emitted directly with WriteObject and no server task is started.
        /// </summary>
        protected override List<TaskInterop> DoWork(VIAutomation client, List<VIObjectCoreInterop> moList)
        {
            try
            {
                // The connection-type check runs before the version check. Either check can throw
                // a VimException, which is caught below and ends work for this client with an
                // empty list.
                TryValidateVCenterConnection(client);
                TryValidateApiVersion(MAJOR_VERSION, MINOR_VERSION, client);
            }
            catch (VimException e)
            {
                _messageHelper.WriteNonTerminatingError(e);
                return new List<TaskInterop>();
            }

            // Looks up the server by the client's ConnectionId and passes it to the license
            // service together with the client.
            var connection = ViCoreServiceFactory.ViCoreService.ClientManager.GetServerByConnectionId(client.ConnectionId);

            try
            {
                var licenseDataManager = LicenseServiceFactory.LicenseService.GetLicenseDataManager(connection, client);
                WriteObject(licenseDataManager);
            }
            catch (EvteTo.Vim.VimException vimException)
            {
                // A server-side fault arrives as the Vim namespace VimException, not the SDK one
                // aliased above. It is converted with its own error id so that it is reported as a
                // processed error.
                var processedException = client.ErrorService.ConvertRawServerException("Client20_LicenseDataManager_GetInstance_Error", vimException);
                MessageHelper.WriteNonTerminatingError(processedException);
            }
            catch (Exception exception)
            {
                // Any other failure is reported with the connection id attached.
                MessageHelper.WriteNonTerminatingError(exception, client.ConnectionId);
            }

            return new List<TaskInterop>();
        }

        /// <summary>
        /// Returns silently when the version is supported. Otherwise it throws a General-category
        /// VimException whose message is formatted with major and minor as arguments.
        /// </summary>
        private void TryValidateApiVersion(int major, int minor, VIAutomation client)
        {
            if (client.ConnectivityService.IsApiVersionSupported(major, minor))
            {
                return;
            }

            var errorId = "Client20_GetLicenseDataManager_TryValidateApiVersion_OldVersion";
            var category = ErrorCategory.General;
            var connectionId = client.ConnectionId;
            throw CreateClientSideException(
                                            errorId,
                                            category,
                                            connectionId,
                                            major,
                                            minor);
        }

        /// <summary>
        /// The check is inverted: if TryValidateEsxConnection returns normally, the connection is
        /// to an ESX host and an ObjectNotFound error is thrown. Exceptions other than VimException
        /// propagate out of this method.
        /// </summary>
        private void TryValidateVCenterConnection(VIAutomation client)
        {
            try
            {
                client.ConnectivityService.TryValidateEsxConnection();
            }
            catch (VimException)
            {
                // An exception means the connection is not to an ESX host => valid.
                return;
            }

            throw CreateClientSideException(
                                            "Client20_GetLicenseDataManager_TryValidateVCenterConnection_NotConnectedToVC",
                                            ErrorCategory.ObjectNotFound,
                                            client.ConnectionId);
        }

        private static string GetResourceString(string name)
        {
            return _resourceManager.GetString(name);
        }

        /// <summary>
        /// Shared by all instances; it reads the Strings resources embedded in the same assembly as
        /// the Strings type.
        /// </summary>
        private static readonly System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("EvteTo.VimAutomation.License.Commands.Resources.Strings", typeof(EvteTo.VimAutomation.License.Commands.Resources.Strings).Assembly);

        private VimException CreateClientSideException(
                                                       string errorId,
                                                       ErrorCategory errorCategory,
                                                       string connectionId,
                                                       params object[] messageParams)
        {
            // GetString returns null for an unknown key, in which case string.Format throws
            // ArgumentNullException instead of building the exception.
            var message = string.Format(GetResourceString(errorId), messageParams);
            // The exception is created with Error severity and the connection id, and it is
            // returned, not thrown, so callers write throw themselves.
            var exception = new VimException(
                                             errorId,
                                             errorCategory,
                                             message,
                                             VimExceptionSeverity.Error,
                                             null,
                                             null,
                                             null,
                                             connectionId);
            return exception;
        }
    }
}
