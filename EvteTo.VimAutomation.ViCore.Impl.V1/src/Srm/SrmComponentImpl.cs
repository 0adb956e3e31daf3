/*
 * Opens sessions to SRM servers and turns them into registered connections. Each connect entry
 * point wraps a login routine in an SrmClientConnectAction and hands it to ConnectSrm. ConnectSrm
 * first probes the server with GetAppropriateVersionClient to find a working port and API path,
 * then builds a connection id from the host, the resolved port and the user. If a registered
 * connection with that id exists, it is reused and logged in again only when it is marked
 * disconnected. Otherwise the action logs in and SrmServerImpl.ConstructSrmServer registers a new
 * connection. The login paths catch WebException, clear the certificate error history for the
 * target URI and rethrow.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using System.Security;
using System;
using System.Collections.Generic;
using System.Net;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
    internal class SrmComponentImpl : SrmComponent
    {
        /// <summary>
        /// This port and API path are tried first. If the probe fails, GetAppropriateVersionClient
        /// falls back to the 9086 port and the /vcdr/extapi/sdk path declared below.
        /// </summary>
        internal const int DefaultPublicApiPortUpTo58 = 9007;
        private const string DefaultApiUrlPathUpTo58 = "/dr";
        private const int DefaultPublicApiPort60 = 9086;
        private const string DefaultApiUrlPath60 = "/vcdr/extapi/sdk";

        /// <summary>
        /// Builds the id under which a connection is registered and looked up. The user part is
        /// trimmed and lower-cased, so " Admin " and "admin" on host srm01, port 9086 both give
        /// admin@srm01:9086 as the SrmServer RDN value and share one connection. A null
        /// loggedInUser throws NullReferenceException from Trim.
        /// </summary>
        public static string GetSrmConnectionId(string host, int port, string loggedInUser)
        {
            return DistinguishedName.AppendRdn(DistinguishedName.RootDn, "SrmServer", String.Format("{2}@{0}:{1}", host, port, loggedInUser.Trim().ToLower()));
        }

        /// <summary>
        /// Connects with a single local login, and the locale is passed through to LoginLocale.
        /// </summary>
        public SrmServerInterop ConnectSrmServers(
                                        string hostName, 
                                        Nullable<int> portOverride,
                                        string protocol,
                                        string username,
                                        SecureString password,
                                        string locale)
        {
            return ConnectSrm((SrmClient client) => ConnectSrmClientByLocalUser(client, username, password, locale),
                              hostName,
                              portOverride, 
                              protocol, 
                              username);
        }

        /// <summary>
        /// Connects by logging in to both the local and the paired remote site in one SrmLoginSites
        /// call.
        /// </summary>
        public SrmServerInterop ConnectSrmServers(
                                        string hostName, 
                                        Nullable<int> portOverride, 
                                        string protocol,
                                        string username,
                                        SecureString password,
                                        string remoteUsername,
                                        SecureString remotePassword,
                                        string locale)
        {
            RelatedSrmServiceImpl.InjectSrmClientResolver();

            return ConnectSrm((SrmClient client) => ConnectSrmClientByLocalAndRemoteUser(client, username, password, remoteUsername, remotePassword, locale),
                              hostName, 
                              portOverride,
                              protocol,
                              username);
        }

        /// <summary>
        /// Throws InvalidCastException if client is not a VimClient.
        /// </summary>
        public RelatedSrmService GetRelatedSrmService(VIAutomation client)
        {
            return ((VimClient) client).RelatedSrmService;
        }

        /// <summary>
        /// Runs the login again on the SrmClient already held by a registered connection, instead
        /// of creating a new client, so the connection keeps its id and registration. The cast
        /// assumes GetClient returns an SrmClientImpl.
        /// </summary>
        private static void ReconnectSrmClient(SrmServerInterop existingConnection, SrmClientConnectAction connectAction)
        {
            SrmClientImpl connectedSrmClient = (SrmClientImpl) existingConnection.ConvertToVersion<SrmServerInterop>().GetClient();
            SrmClient srmClient = connectedSrmClient.SrmClient;
            // If the login throws, the keep-alive is not restarted and the connection stays marked
            // disconnected.
            connectAction(srmClient);

            // Restart the keep alive manager, it has been stopped when the connection was closed.
            connectedSrmClient.ConnectivityService.StartSessionKeepAlive();
        }
        /// <summary>
        /// Shared path for every connect method. When a cookieContainer is given, it is handed to
        /// the probe client that becomes the connection's client.
        /// </summary>
        internal static SrmServerInterop ConnectSrm(SrmClientConnectAction connectAction,
                                                    string hostName,
                                                    Nullable<int> portOverride,
                                                    string protocol,
                                                    string username,
                                                    CookieContainer cookieContainer = null)
        {
            RelatedSrmServiceImpl.InjectSrmClientResolver();

            IList<VIConnection> availableConnections = CoreServiceFactory.CoreService.ConnectionService.ConnectionList;
            VIConnection existingConnection = null;
            // The probe runs before the lookup even when a connection already exists, because the
            // id includes the port the probe settled on. With no override, an SRM that answers
            // only on 9086 gives an id ending in :9086, not :9007.
            SrmClient srmClient = GetAppropriateVersionClient(connectAction, hostName, protocol, cookieContainer, portOverride);
            string connectionId = GetSrmConnectionId(hostName, srmClient.Port, username);

            // Ids are compared by exact string equality, and if several connections carried the
            // same id, the last match would win.
            foreach(VIConnection c in availableConnections)
            {
                if(c.Id == connectionId)
                {
                    existingConnection = c;
                }
            }

            SrmServerInterop newSrmServerInterop;
            
            // Connection exists
            if(existingConnection != null)
            {
                // A match that is still connected is returned as is: connectAction is not called,
                // and the probe client created above is not used further.
                newSrmServerInterop = existingConnection.ConvertToVersion<SrmServerInterop>();

                // If Server is disconnected, reconnect this client
                if (!existingConnection.IsConnected)
                    ReconnectSrmClient(newSrmServerInterop, connectAction);
            }
            else // Connection doesn't exist
            {
                // Login must come before ConstructSrmServer, because construction calls
                // RetrieveContent on the service instance and then registers the connection.
                connectAction(srmClient);
                try
                {
                    newSrmServerInterop = SrmServerImpl.ConstructSrmServer(connectionId, srmClient, username);
                }
                catch (WebException)
                {
                    // Resets the recorded certificate errors for this URI, then the same exception
                    // propagates unchanged.
                    ServerCertificateValidationManager.ClearCertificateErrorHistory(srmClient.ServiceUri);
                    throw;
                }
            }

            return newSrmServerInterop;
        }

        /// <summary>
        /// Probes for a working endpoint in at most two attempts. With no port, the first attempt
        /// uses 9007 and /dr. If InitializeApiVersionForServerCalls throws, the second uses 9086
        /// and /vcdr/extapi/sdk. A second failure rethrows.
        /// </summary>
        private static SrmClient GetAppropriateVersionClient(SrmClientConnectAction connectAction, string hostName, string protocol, CookieContainer cookieContainer, Nullable<int> port)
        {
            SrmClient srmClient = null;

            if (port == null)
            {
                port = DefaultPublicApiPortUpTo58;
            }

            string apiPath = DefaultApiUrlPathUpTo58;

            while (srmClient == null)
            { 
                // The protocol defaults to https when none is given.
                srmClient = new SrmClient(hostName, port.Value, protocol ?? "https", cookieContainer, apiPath, 60000);

                try
                {
                    // Any exception here is treated as a wrong endpoint, not only network errors.
                    srmClient.InitializeApiVersionForServerCalls();
                }
                catch
                {
                    srmClient = null;
                    if (apiPath == DefaultApiUrlPathUpTo58)
                    {
                        // Only the default port is switched, so a caller-supplied port is kept: an
                        // override of 443 retries 443 with the newer path.
                        if (port == DefaultPublicApiPortUpTo58)
                        {
                            port = DefaultPublicApiPort60;
                        }
                        apiPath = DefaultApiUrlPath60;
                    }
                    else
                    {
                        // A failure on the newer path propagates the original exception and ends
                        // the loop.
                        throw;
                    }
            }
            }
            return srmClient;
        }

        /// <summary>
        /// Used by the two-site ConnectSrmServers overload, with the same certificate-history
        /// handling as ConnectSrmClientByLocalUser.
        /// </summary>
        internal static void ConnectSrmClientByLocalAndRemoteUser(SrmClient srmClient, string username, SecureString password, string remoteUsername, SecureString remotePassword, string locale)
        {
            try
            {
                LoginToSrmServerAtBothSites(username, password, remoteUsername, remotePassword, locale, srmClient);
            }
            catch (WebException)
            {
                ServerCertificateValidationManager.ClearCertificateErrorHistory(srmClient.ServiceUri);
                throw;
            }
        }

        private static void LoginToSrmServerAtBothSites(string username, SecureString password, string remoteUsername, SecureString remotePassword, string locale,
            SrmClient srmClient)
        {
            SrmServiceInstance srmServiceInstance = srmClient.GetSrmServiceInstance();
            // Both passwords are turned into plain strings because SrmLoginSites takes strings.
            string convertedPassword = CommonUtil.ConvertSecureStringToString(password);
            string convertedRemotePassword = CommonUtil.ConvertSecureStringToString(remotePassword);

            srmServiceInstance.SrmLoginSites(username, convertedPassword, remoteUsername, convertedRemotePassword, locale);
        }

        /// <summary>
        /// Chooses the login method by the API version the probe negotiated on srmClient. Version
        /// 4.0 or later logs in with the Vim client's logged-in user and stored password and no
        /// locale override. Older versions reuse the Vim client's current session key through the
        /// internal DR API at internalDrApiUri.
        /// </summary>
        internal static void ConnectSrmClientByVimClient(SrmClient srmClient, VimClient vimClient, Uri internalDrApiUri, string protocolOverride, Nullable<int> portOverride)
        {
            if (srmClient.ApiVersion.CompareTo(new Version("4.0")) >= 0)
            {
                // Vim 4 can be used further to connect to SRM
                ConnectSrmClientByLocalUser(srmClient, 
                    vimClient.ConnectivityService.LoggedInUser, 
                    vimClient.Config.SecurePassword,
                    null);
            }
            else
            {
                // Vim 2 and 3 needs to be redirected to R2 to login.
                ConnectSrmClientByVCSession(srmClient, 
                    vimClient.ConnectivityService.LoggedInUser, 
                    vimClient.ConnectivityService.CurrentUserSession.Key,
                    internalDrApiUri,
                    protocolOverride, 
                    portOverride);
            }
        }

        public static void ConnectSrmClientByLocalUser(SrmClient srmClient, string username,
            SecureString password, string localeOverride)
        { 
            try
            {
                LoginToSrmServer(username, password, localeOverride, srmClient);
            }
            catch(WebException)
            {
                ServerCertificateValidationManager.ClearCertificateErrorHistory(srmClient.ServiceUri);
                throw;
            }
        }

        /// <summary>
        /// Logs in through the internal DR endpoint with an existing session key instead of a
        /// password, then moves the resulting session cookie onto srmClient. The client's
        /// ServiceUri becomes the internal URI with its port and scheme replaced. For example, an
        /// internal URI on port 8095 with no overrides gives the same host, path and scheme on port
        /// 9007.
        /// </summary>
        private static void ConnectSrmClientByVCSession(SrmClient srmClient, string username, string vcSessionKey,
                                                        Uri internalDrApiUri,
                                                        string protocolOverride, 
                                                        Nullable<int> portOverride)
        {
            int port = portOverride ?? DefaultPublicApiPortUpTo58;

            CookieContainer cookieContainer = new CookieContainer();
            try
            {
                EvteTo.InternalDr55.DrBinding drApiBinding = new EvteTo.InternalDr55.DrBinding();
                drApiBinding.Url = internalDrApiUri.ToString();

                drApiBinding.CookieContainer = cookieContainer;
                // The service instance is addressed by a fixed reference whose type and value are
                // both DrServiceInstance.
                EvteTo.InternalDr55.ManagedObjectReference drServiceInstanceMoRef = new EvteTo.InternalDr55.ManagedObjectReference();
                drServiceInstanceMoRef.type = "DrServiceInstance";
                drServiceInstanceMoRef.Value = "DrServiceInstance";

                EvteTo.InternalDr55.DrServiceInstanceContent result = drApiBinding.RetrieveContent(drServiceInstanceMoRef);
                // DrLogin uses the session manager from the retrieved content. Any cookie the
                // server sets lands in cookieContainer, which is read below.
                drApiBinding.DrLogin(result.sessionManager, vcSessionKey, username,null);
            }
            catch (WebException)
            {
                ServerCertificateValidationManager.ClearCertificateErrorHistory(internalDrApiUri);
                throw;
            }
            CookieCollection cookies = cookieContainer.GetCookies(internalDrApiUri);
            // Only this one cookie is carried over. If it is absent, srmClient gets an empty
            // container.
            Cookie vpxdSoapSessionCookie = cookies["evteto_soap_session"];

            string soapSessionId = null;
            
            if (vpxdSoapSessionCookie != null)
            {
               soapSessionId = vpxdSoapSessionCookie.Value;
            }

            CookieContainer srmCookies = new CookieContainer();
            string protocol = protocolOverride ?? internalDrApiUri.Scheme;

            Uri srmServiceUri = new UriBuilder(internalDrApiUri) { Port = port, Scheme = protocol }.Uri;

            if (soapSessionId != null)
            {
                // The cookie is added for the new SRM URI, not the internal one, so it matches the
                // rewritten ServiceUri.
                srmCookies.Add(srmServiceUri, new Cookie("evteto_soap_session", soapSessionId));
            }

            srmClient.ServiceUri = srmServiceUri;
            srmClient.CookieContainer = srmCookies;
        }

        /// <summary>
        /// Single-site counterpart of LoginToSrmServerAtBothSites; the password is converted to a
        /// plain string for LoginLocale.
        /// </summary>
        private static void LoginToSrmServer(string username, SecureString password, string locale,
            SrmClient srmClient)
        {
          SrmServiceInstance srmServiceInstance = srmClient.GetSrmServiceInstance();
          string convertedPassword = CommonUtil.ConvertSecureStringToString(password);
          srmServiceInstance.LoginLocale(username, convertedPassword, locale);
        }

        /// <summary>
        /// Login step that ConnectSrm runs on a probed client, either for a new connection or to
        /// log an existing one in again.
        /// </summary>
        internal delegate void SrmClientConnectAction(SrmClient client);
    }
}
