/*
 * Defines the interop contracts for one CIS connection and for querying services. The connection
 * service logs in with either user credentials or a session secret and then exposes the connection
 * details. The core service returns services as PowerShell objects filtered by service id.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using System.Net.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.Cis.Core.Interop.V1.Service
{
    public interface CisConnectionService
    {
        #region Commands

        void Login(string serverUrl, int port, string user, SecureString password,
                   RemoteCertificateValidationCallback certificateValidationCallback);

        void Login(string serverUrl, int port, string sessionSecret,
                           RemoteCertificateValidationCallback certificateValidationCallback);

        void Logout();

        void AssertConnected();

        #endregion

        #region Properties

        bool IsConnected { get; }
        
        /// <summary>
        /// SessionId is a char array, while the second Login overload takes the session secret as a
        /// string.
        /// </summary>
        char[] SessionId { get; }

        string ServerName { get; }

        string ServiceUri { get; }

        string User { get; }

        int Port { get; }

        string ConnectionId { get; }

        #endregion
    }

    public interface CisCoreService
    {
        IEnumerable<PSObject> GetCisService(string[] serviceIdFilter);
    }
}
