/*
 * Declares the contracts for CIS clients: each client pairs a connection service and a core
 * service with a uid and a settable reference count. A manager lists clients, finds one by
 * connection id, and connects or disconnects servers using either credentials or an existing
 * session id. The component service exposes that manager.
 */
using System.Collections.Generic;
using System.Security;
using System.Net.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;
using EvteTo.VimAutomation.Cis.Core.Interop.V1.Service;

namespace EvteTo.VimAutomation.Cis.Core.Interop.V1
{
    public interface CisClient
    {
        CisConnectionService ConnectionService { get; }

        CisCoreService CoreService { get; }

        string Uid { get; }

        int RefCount { get; set; }
    }

    public interface CisClientManager
    {
        List<CisClient> ClientList { get; }

        CisClient GetClientByConnectionId(string connectionId);

        /// <summary>
        /// Both connect overloads take a callback from the caller, the standard .NET hook that
        /// decides whether the server's TLS certificate is accepted.
        /// </summary>
        CisServerInterop ConnectCisServer(string server, int port, string username, SecureString password,
                                          RemoteCertificateValidationCallback certificateValidationCallback);

        CisServerInterop ConnectCisServer(string server, int port, string sessionId,
                                           RemoteCertificateValidationCallback certificateValidationCallback);

        void DisconnectCisServer(CisServerInterop server, bool force);
    }

    public interface CisCoreComponentServiceInterop : ComponentServiceInterop
    {
        CisClientManager ClientManager { get; }
    }
}
