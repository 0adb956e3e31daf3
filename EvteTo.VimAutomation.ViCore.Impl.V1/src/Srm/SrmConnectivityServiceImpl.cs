/*
 * Tracks whether one SRM connection is usable and keeps its session alive. A keep-alive manager,
 * created on the first start, periodically calls RetrieveContent; a Vim, SOAP or web failure stops
 * it and marks the connection disconnected. Disconnect stops the keep-alive, attempts a logout,
 * reports a failed logout as a warning, then unregisters the connection. StartSessionKeepAlive
 * sets the flag back to true, which is how ConnectSrm's reconnect path restores a connection
 * marked disconnected.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
    internal class SrmConnectivityServiceImpl : SrmBaseService, SrmConnectivityService
    {
        private SessionKeepAliveManager _sessionKeepAliveManager;
        private const int SESSION_KEEP_ALIVE_INTERVAL = 60000;

        /// <summary>
        /// Starts true. Disconnect and a failed keep-alive ping clear it, and StartSessionKeepAlive
        /// sets it again.
        /// </summary>
        private bool _connected = true;

        public SrmConnectivityServiceImpl(SrmClientImpl client) : base(client)
        {
        }

        /// <summary>
        /// When the flag is false, throws a client-side error of type ViServerConnectionException
        /// that names the connection id and host.
        /// </summary>
        public void TryVerifyIsConnected()
        {
            if (!IsConnected)
                throw ExceptionHelper.CreateClientSideException("Srm_SrmConnectivityServiceImpl_TryVerifyIsConnected_NotConnected", ErrorCategory.ConnectionError, null, null, typeof(ViServerConnectionException), ResourceHelper.ResourceService, this.Client.ConnectionId, Client.ConnectivityService.ServerAddress);
        }

        public string ServerAddress
        {
            // Host only, taken from the current service URI, which ConnectSrmClientByVCSession may
            // have rewritten.
            get { return this.Client.SrmClient.ServiceUri.Host; }
        }

        public int Port
        {
            get { return this.Client.SrmClient.Port; }
        }

        public void Disconnect()
        {
            try
            {
                // Errors while stopping are ignored so that logout and unregistering still run.
                StopSessionKeepAlive();
            }
            catch { }
            
            try
            {
                Client.SrmClient.GetSrmServiceInstance().LogoutLocale();
            }
            catch(System.Exception e)
            { 
                // A failed logout does not abort the disconnect. It is reported as a warning, and
                // the connection is still unregistered below.
                VimException vimException =
                    new VimException("Srm_SrmConnectivityServiceImpl_Disconnect_LogoutFailed",
                                                  ErrorCategory.Default,
                                                  e.Message, 
                                                  VimExceptionSeverity.Warning, 
                                                  null, 
                                                  e, 
                                                  null,
                                                  null);
                CoreServiceFactory.CoreService.ErrorService.ProcessError(vimException);
            }
            
            CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(this.Client.ConnectionId);
            this._connected = false;
        }

        /// <summary>
        /// True if the client is connected to a server.
        /// </summary>
        public bool IsConnected
        {
            get { return this._connected; }
        }

        public void StartSessionKeepAlive()
        {
            // The manager is created once and reused by every later start, including restarts
            // after a reconnect.
            if (_sessionKeepAliveManager == null)
                _sessionKeepAliveManager = new SessionKeepAliveManager(KeepAliveServerAction, SESSION_KEEP_ALIVE_INTERVAL);
            
            _connected = true;
            _sessionKeepAliveManager.Start();
        }

        /// <summary>
        /// RetrieveContent serves as the ping. Only the three caught exception types mark the
        /// server unavailable; any other exception is not caught here.
        /// </summary>
        private void KeepAliveServerAction()
        {
            try
            {
                Client.SrmClient.GetSrmServiceInstance().RetrieveContent();
            }
            catch (EvteTo.Vim.VimException)
            {
                HandleServerNotAvailable();
            }
            catch (System.Web.Services.Protocols.SoapException)
            {
                HandleServerNotAvailable();
            }
            catch (System.Net.WebException)
            {
                HandleServerNotAvailable();
            }
        }

        /// <summary>
        /// Stops further pings after the first failure. The flag stays false until
        /// StartSessionKeepAlive runs again.
        /// </summary>
        private void HandleServerNotAvailable()
        {
            try
            {
                // Ignore errors while stopping the keep-alive.
                StopSessionKeepAlive();
            }
            catch { }

            this._connected = false;
        }

        /// <summary>
        /// Stops the keep-alive thread that keeps the current session active.
        /// </summary>
        public void StopSessionKeepAlive()
        {
            // Does nothing if the keep-alive was never started.
            if (_sessionKeepAliveManager != null)
                _sessionKeepAliveManager.Stop();
        }
    }
}
