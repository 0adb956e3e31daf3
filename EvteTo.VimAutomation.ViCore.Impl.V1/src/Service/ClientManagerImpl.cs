using System;
using System.Collections.Generic;
using System.Diagnostics;
using EvteTo.VimAutomation.Logging.SoapInterceptor;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using Vim25Api = EvteTo.Vim;
using ResourceHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    /// <summary>
    /// Client Manager class to manage the VI Core modules clients
    /// </summary>
    internal class ClientManagerImpl : ClientManager
    {
        // Port number used for generic http connections
        private const int DEFAULT_HTTP_PORT = 80;
        // Port number used for generic SSL connections
        private const int DEFAULT_HTTPS_PORT = 443;
        
        // Must be accessible for fake classes
        protected Dictionary<string, Type> _clientNamespaceMapping;
        protected Dictionary<float, Type> _clientVersionMapping;
        protected Dictionary<string, VIAutomation> _connectionIdClientMap = new Dictionary<string, VIAutomation>();

        protected static string _lastConnectionId;
        protected ApiInfo _leastApi = new ApiInfo();

        private VIServer _defaultVIServerValue;
        private VIServer _firstDefaultVIServerValue;

        /// <summary>
        /// Constructor
        /// </summary>
        public ClientManagerImpl()
        {
            _leastApi.ApiVersion = -1;

            _clientNamespaceMapping = new Dictionary<string, Type>();
            _clientVersionMapping = new Dictionary<float, Type>();

            RegisterApiProvider("vim2", 2.0f, typeof(VimClient));
            RegisterApiProvider("VimApi_21", 2.1f, typeof(VimClient));
            RegisterApiProvider("VimApi_25", 2.5f, typeof(VimClient));
            RegisterApiProvider("VimApi_40", 4.0f, typeof(VimClient));
        }

        /// <summary>
        /// Connects to the specified vi server with interop client and server objects.
        /// </summary>
        /// <param name="server"> IP Address or DNS name of the server </param>
        /// <param name="port"> Service Port of the server connection to be established </param>
        /// <param name="protocol"> Communication protocol used to connect to the specified server </param>
        /// <param name="user"> User log-on name </param>
        /// <param name="password"> User password </param>
        /// <param name="sessionId"> Id of the Session to be re-used </param> 
        /// <param name="credentialPromptCallback">Callback that will be used to prompt for credentials when necessary</param>
        /// <param name="callback"> Callback to be invoked after login is executed </param>
        /// <returns> ViServerImpl client object </returns>
        public List<VIServerInterop> ConnectViServer(IList<string> server, int? port, string protocol,
            string user, string password, string sessionId, CredentialPromptCallback credentialPromptCallback,
            ServerConnectedCallback callback)
        {
            return ConnectViServer(server, port, protocol, user, password, sessionId, null, credentialPromptCallback, callback);
        }

        /// <summary>
        /// Connects to the specified vi server with interop client and server objects.
        /// </summary>
        /// <param name="server"> IP Address or DNS name of the server </param>
        /// <param name="port"> Service Port of the server connection to be established </param>
        /// <param name="protocol"> Communication protocol used to connect to the specified server </param>
        /// <param name="user"> User log-on name </param>
        /// <param name="password"> User password </param>
        /// <param name="sessionId"> Id of the Session to be re-used </param>
        /// <param name="certificateValidator"> Interface to use in checking certificate validation</param>
        /// <param name="credentialPromptCallback">Callback that will be used to prompt for credentials when necessary</param>
        /// <param name="callback"> Callback to be invoked after login is executed </param>
        /// <returns> ViServerImpl client object </returns>
        public List<VIServerInterop> ConnectViServer(IList<string> server, int? port, string protocol,
            string user, string password, string sessionId, IViServerCertificateValidationManager certificateValidator,
            CredentialPromptCallback credentialPromptCallback, ServerConnectedCallback callback)
        {
            List<VIServerInterop> servers = new List<VIServerInterop>();
            int defaultPort = port.HasValue ? port.Value : GetDefaultProtocolPort(protocol);

            for (int i = 0; i < server.Count; i++)
            {
                string serverVal = server[i];
                VIAutomation client = null;
                bool isSessionExists;
                try
                {
                    client = ServerLoginHelper.DoLogin(-1, serverVal, port, protocol, ref user, ref password, sessionId, true, certificateValidator,
                                                        out isSessionExists, credentialPromptCallback);
                }
                catch (VimException exc)
                {
                    isSessionExists = false;
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(exc);
                }

                if (client != null)
                {
                    ApiInfo serverInfo = client.ConnectivityService.GetApiInfo();
                    if (serverInfo.ApiVersion > client.ConnectivityService.GetImplementedApi().ApiVersion)
                    {
                        VIAutomation newClient =
                            ServerLoginHelper.DoLogin(serverInfo.ApiVersion, serverVal, port, protocol,
                                ref user, ref password, sessionId, false, certificateValidator, out isSessionExists,
                                credentialPromptCallback);
                        if (newClient != null)
                        {
                            if (string.IsNullOrEmpty(sessionId) && !isSessionExists)
                            {
                                client.ConnectivityService.Disconnect();
                            }
                            client = newClient;
                        }
                    }

                    VIServerInterop servMain;
                    if (isSessionExists)
                    {
                        servMain = (VIServerInterop)CoreServiceFactory.CoreService.ConnectionService.GetConnection(client.ConnectionId);
                    }
                    else
                    {
                        Vim25Api.ServiceInstance extensionData = GetVIServerExtensionData(client);
                        servMain = new VIServerImpl(serverVal, defaultPort, client.ConnectivityService.CurrentUserSession.SoapSessionKey,
                                                    client, extensionData);
                        RegisterClientServer(client, servMain);
                    }
                    servers.Add(servMain);
                    if (callback != null)
                    {
                        callback(servMain);
                    }
                    ExceptionHelper.WriteDebug("EvteTo.VimAutomation.ViCore.Impl.V1.Service.ClientManagerImpl.ConnectViServer.WriteDebug", LoggingHelper.ReadLog());
                    ExceptionHelper.WriteDebug("Core_GetViServer_ProcessRecord_SuccessfulLogin", string.Format(EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper.ResourceService.GetString("Core_GetViServer_ProcessRecord_SuccessfulLogin"), serverVal, defaultPort));
                }
            }
            return servers;
        }

        /// <summary>
        /// Connects to the specified vi server with interop client and server
        /// objects. This function is used for session reuse, where the client
        /// object is already available.
        /// </summary>
        /// <param name="protocol">Protocol used to connect to the specified server</param>
        /// <param name="server">IP Address or DNS name of the server</param>
        /// <param name="port">Service Port of the server connection to be established</param>
        /// <param name="sessionId">Id of the Session to be re-used</param>
        /// <param name="clientToUse">Existing VIM client object</param>
        /// <returns>VIServerImpl</returns>
        public VIServerInterop ConnectViServer(string protocol, string server, int port, string sessionId, VIAutomation clientToUse)
        {
            return ConnectViServer(protocol, server, port, sessionId, clientToUse, null);
        }

        /// <summary>
        /// Connects to the specified vi server with interop client and server
        /// objects. This function is used for session reuse, where the client
        /// object is already available.
        /// </summary>
        /// <param name="protocol">Protocol used to connect to the specified server</param>
        /// <param name="server">IP Address or DNS name of the server</param>
        /// <param name="port">Service Port of the server connection to be established</param>
        /// <param name="sessionId">Id of the Session to be re-used</param>
        /// <param name="clientToUse">Existing VIM client object</param>
        /// <param name="certificateValidator"> Interface to use in checking certificate validation</param>
        /// <returns>VIServerImpl</returns>
        public VIServerInterop ConnectViServer(string protocol, string server, int port, string sessionId, VIAutomation clientToUse, IViServerCertificateValidationManager certificateValidator)
        {
            VIServerInterop viServer = null;
            using (new ErrorCallbackScope(new StandardErrorCallback().SetTransformation(
                typeof(Exception), VimExceptionSeverity.ReportToUser)))
            {
                clientToUse.ConnectivityService.LoadSession(protocol, server, port, sessionId, certificateValidator);
                Vim25Api.ServiceInstance extensionData = GetVIServerExtensionData(clientToUse);
                viServer = new VIServerImpl(server, port, sessionId, clientToUse, extensionData);

                RegisterClientServer(clientToUse, viServer);
            }

            return viServer;
        }

        /// <summary>
        /// Queries the server for additional data specified in the Customization XML
        /// files.
        /// </summary>
        /// <param name="clientToUse"></param>
        /// <returns></returns>
        private static Vim25Api.ServiceInstance GetVIServerExtensionData(VIAutomation clientToUse)
        {
            Vim25Api.ServiceInstance serviceInstance = null;
            List<string> hints = CustomizationMetadataHelper.GetHintPathForType(typeof(VIServerImpl));
            if (hints != null)
            {
                Vim25Api.VimClient client = ((ConnectivityServiceImpl)clientToUse.ConnectivityService).ViNetClient;
                Vim25Api.ManagedObjectReference serviceInstanceReference = new Vim25Api.ManagedObjectReference();
                serviceInstanceReference.Type = "ServiceInstance";
                serviceInstanceReference.Value = "ServiceInstance";
                serviceInstance = new Vim25Api.ServiceInstance(client, serviceInstanceReference);
                try
                {
                    serviceInstance.UpdateViewData(hints.ToArray());
                }
                catch (Exception ex)
                {                                       
                    CoreServiceFactory.CoreService.ErrorService.ProcessError(
                        clientToUse.ErrorService.ConvertRawServerException(
                            "Client20_ClientManagerImpl_ConnectViServer_ExtensionData_ViError",
                            ex));
                }
            }
            

            return serviceInstance;
        }

        /// <summary>
        /// Name of the PowerCLI variable that stores the reference to the default server.
        /// </summary>
        public string DefaultVIServerVariableName
        {
            [DebuggerStepThrough]
            get
            {
                return "DefaultVIServer";
            }
        }

        /// <summary>
        /// Returns the appropriate client type to use at the supplied API namespace.
        /// </summary>
        /// <param name="apiNamespace">the API namespace </param>
        /// <returns></returns>
        public Type GetClientType(string apiNamespace)
        {
            if (!_clientNamespaceMapping.ContainsKey(apiNamespace))
            {
                //we don't know the supplied namespace...just return the default client
                return DefaultClientType;
            }
            return _clientNamespaceMapping[apiNamespace];
        }

        /// <summary>
        /// Returns the appropriate client type to use at the supplied API version.
        /// </summary>
        /// <param name="apiVersion">the API version</param>
        /// <returns></returns>
        public Type GetClientType(float apiVersion)
        {
            if (!_clientVersionMapping.ContainsKey(apiVersion))
            {
                //we don't know the supplied version...just return the default client
                return DefaultClientType;
            }
            return _clientVersionMapping[apiVersion];
        }

        /// <summary>
        /// Returns the appropriate client type to use at the least API supported
        /// by this version of the client manager.
        /// </summary>
        /// <returns></returns>
        public Type GetLeastClientType()
        {
            return GetClientType(_leastApi.ApiNamespace);
        }

        /// <summary>
        /// Returns the ViServer associated with this client.
        /// </summary>
        /// <param name="client">a client</param>
        /// <returns>corresponding viServer</returns>
        public VIServerInterop GetServer(VIAutomation client)
        {
            return GetServerByConnectionId(client.ConnectionId);
        }

        /// <summary>
        /// Returns the VIServerImpl associated with this client
        /// with the supplied connection id.
        /// </summary>
        /// <param name="connectionId">the connection id</param>
        /// <returns></returns>
        public VIServerInterop GetServerByConnectionId(string connectionId)
        {
            return (VIServerInterop)CoreServiceFactory.CoreService.ConnectionService.GetConnection(connectionId);
        }

        /// <summary>
        /// Returns the client with the supplied connection id.
        /// </summary>
        /// <param name="connectionId">the connection id</param>
        /// <returns></returns>
        public VIAutomation GetClientByConnectionId(string connectionId)
        {
            VIAutomation resultClient;
            _connectionIdClientMap.TryGetValue(connectionId, out resultClient);
            return resultClient;
        }

        /// <summary>
        /// Returns the client with the supplied connection id.
        /// </summary>
        /// <param name="connectionId">the connection id</param>
        /// <returns></returns>
        public VIAutomation TryGetClientByConnectionId(string connectionId)
        {
            VIAutomation resultClient;
            _connectionIdClientMap.TryGetValue(connectionId, out resultClient);
            if (resultClient == null)
            {
                throw new IndexOutOfRangeException(
                    string.Format(Impl.Resources.Strings.ViCore_ClientManager_ClientNotFound, 
                    connectionId));
            }
            return resultClient;
        }

        /// <summary>
        /// Returns all the known clients.
        /// </summary>
        public List<VIAutomation> ClientList
        {
            get
            {
                return new List<VIAutomation>(_connectionIdClientMap.Values);
            }
        }

        /// <summary>
        /// Returns the connected clients.
        /// </summary>
        internal List<VIAutomation> GetConnectedClientList()
        {
            List<VIAutomation> connectedClients = new List<VIAutomation>();
            foreach (VIAutomation client in _connectionIdClientMap.Values)
            {
                if (client.ConnectivityService.IsConnected)
                {
                    connectedClients.Add(client);
                }
            }
            return connectedClients;
        }

        /// <summary>
        /// All known servers are returned.
        /// </summary>
        public static List<VIServerInterop> GetServerList()
        {
            List<VIServerInterop> serverList = new List<VIServerInterop>();
            foreach (VIConnection server in CoreServiceFactory.CoreService.ConnectionService.ConnectionList)
            {
                if(server is VIServerInterop)
                    serverList.Add(server as VIServerInterop);
            }
            return serverList;
        }

        /// <summary>
        /// Returns a list of all connected servers.
        /// </summary>
        public List<VIServerInterop> ConnectedServerList
        {
            get
            {
                List<VIServerInterop> connectedServers = new List<VIServerInterop>();
                foreach (VIConnection server in CoreServiceFactory.CoreService.ConnectionService.ConnectionList)
                {
                    if ((server is VIServerInterop) && (server.IsConnected))
                    {
                        connectedServers.Add(server as VIServerInterop);
                    }
                }
                return connectedServers;
            }
        } //ConnectedServerList

        /// <summary>
        /// Return the last connected client.
        /// </summary>
        public VIServerInterop LastConnectedServer
        {
            get
            {
                VIServerInterop lastConnectedServer = null;
                if (!string.IsNullOrEmpty(_lastConnectionId))
                {
                    lastConnectedServer = (VIServerInterop)CoreServiceFactory.CoreService.ConnectionService.GetConnection(_lastConnectionId);
                }
                return lastConnectedServer;
            }
        } //LastConnectedServer

        /// <summary>
        /// Associates the supplied client with the supplied server
        /// </summary>
        /// <param name="client">the client</param>
        /// <param name="server"></param>
        public void RegisterClientServer(VIAutomation client, VIServerInterop server)
        {
            List<VIConnection> ConnectionList =
                new List<VIConnection>(CoreServiceFactory.CoreService.ConnectionService.ConnectionList);
            bool isExists = ConnectionList.Exists(delegate (VIConnection connection)
                                {
                                    return connection.Id == server.Id;
                                }
            );
            //Remove the existing viserver if it exists and add the new one
            if (isExists)
            {
                CoreServiceFactory.CoreService.ConnectionService.UnregisterConnection(server.Id);
            }

            _connectionIdClientMap[client.ConnectionId] = client;
            // Must register the connection first and set _lastConnectionId after it in order to enable properly InitPSPropertyMapping method. 
            CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(server);
            _lastConnectionId = client.ConnectionId;
        }

        /// <summary>
        /// Returns the Default port number for a given protocol http: 80 and
        /// https: 443
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public static int GetDefaultProtocolPort(string protocol)
        {
            int defaultProtocolPort = 0;
            if (protocol.Equals("http", StringComparison.CurrentCultureIgnoreCase))
            {
                // default http port
                defaultProtocolPort = DEFAULT_HTTP_PORT;
            }
            else if (protocol.Equals("https", StringComparison.CurrentCultureIgnoreCase))
            {
                // default https port
                defaultProtocolPort = DEFAULT_HTTPS_PORT;
            }
            return defaultProtocolPort;
        }

        /// <summary>
        /// Returns the default client type to use.
        /// </summary>
        /// <remarks>the actual type used will change when we have multiple client objects</remarks>
        private Type DefaultClientType
        {
            get
            {
                return GetClientType(2.0f);
            }
        }

        /// <summary>
        /// Registers a client object for use at a specified API namespace
        /// and at a specified API version.
        /// </summary>
        /// <param name="apiNamespace">the API namespace</param>
        /// <param name="apiVersion">the API version</param>
        /// <param name="providerType">the client object to use</param>
        private void RegisterApiProvider(string apiNamespace, float apiVersion, Type providerType)
        {
            ApiInfo info = new ApiInfo();
            info.ApiNamespace = apiNamespace;
            info.ApiVersion = apiVersion;
            RegisterApiProvider(info, providerType);
        }

        /// <summary>
        /// Registers a client object for use for a specified API namespace
        /// and a specified version.
        /// </summary>
        /// <param name="info">the API information</param>
        /// <param name="providerType">the client object to use</param>
        private void RegisterApiProvider(ApiInfo info, Type providerType)
        {
            _clientNamespaceMapping.Add(info.ApiNamespace, providerType);
            _clientVersionMapping.Add(info.ApiVersion, providerType);
            if (info.ApiVersion < _leastApi.ApiVersion || _leastApi.ApiVersion < 0)
            {
                _leastApi = info;
            }
        }

        /// <summary>
        /// Returns the client connection id for the specified VI server address.
        /// </summary>
        /// <param name="serverAddress">VI server address</param>
        /// <param name="portNum">VI server connection port</param>
        /// <param name="userName">VI server connection login username</param>
        /// <returns>client connection id</returns>
        public string GetClientConnectionId(string serverAddress, int portNum, string userName)
        {
            return DistinguishedName.AppendRdn(DistinguishedName.RootDn, "VIServer", 
                 userName.ToLower()+"@"+serverAddress+":"+portNum);
        }

        #region Session Persistence
        public VIServer DefaultVIServerValue
        {
            get
            {
                return _defaultVIServerValue;
            } 
            set
            {
                _defaultVIServerValue = value; 
            }
        }

        public VIServer FirstDefaultVIServerValue
        {
            get
            {
                return _firstDefaultVIServerValue;
            }
            set
            {
                _firstDefaultVIServerValue = value;
            }
        }
        #endregion
    } //end class
} //end namespace
