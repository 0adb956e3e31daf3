/*
 * Manages one client's connection to a Vim SDK server. It logs in by password, SSPI or an existing
 * SOAP session id, disconnects, and reports the server's identity and API level. Login and
 * LoadSession build a VimClientConfig and pass it to Connect, which stores it on the owning client
 * and calls Reconnect to open a VimClientConnection; _lockObject serialises access to that
 * connection. Version checks turn version strings into major*1000000+minor*1000+patch integers and
 * compare them with the versions in the server's vimServiceVersions.xml, or with About.ApiVersion
 * when none were read, caching each answer. Other helpers read extensions, linked servers, session
 * cookies and tickets, and server settings through the connected client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Xml;
using System.Diagnostics;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Certificate;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Holds at most one VimClientConnection at a time, replaced on each Reconnect, and takes
   /// configuration, error conversion and connection id from the VimClient it was built with.
   /// </summary>
   public class ConnectivityServiceImpl : ConnectivityService
   {
      #region Constants

      /// <summary>
      /// ESXi 3.5 product Id
      /// </summary>
      internal const string ESXI_PRODUCT_ID = "embeddedEsx";

      /// <summary>
      /// Port used for the lookup service Uri whatever port the STS Uri itself names.
      /// </summary>
      private const int DEFAULT_LOOKUP_SERVICE_PORT = 443;

      /// <summary>
      /// Path joined to the STS host to form the lookup service Uri.
      /// </summary>
      private const string LOOKUP_SERVICE_ENDPOINT_PATH =
         "/lookupservice/sdk";

      /// <summary>
      /// Server option key read by GetSecurityTokenServiceUri through GetSetting.
      /// </summary>
      private const string STS_URI_SETTING_ID = "config.vpxd.sso.sts.uri";

      #endregion

      #region Private Members

      /// <summary>
      /// Null until the first connect attempt. Reconnect replaces it before connecting, so after a
      /// failed attempt it holds a connection whose state is not Connected. Read and written under
      /// _lockObject.
      /// </summary>
      private VimClientConnection _connection;
      /// <summary>
      /// Set only after Login, LoginBySspi or LoadSession returns from Connect; stays an empty
      /// string until then.
      /// </summary>
      private string _serverAddress = "";
      /// <summary>
      /// None means not computed yet; ApiVersionSupported fills it lazily and Connect resets it to
      /// None after each successful connect.
      /// </summary>
      private ApiVersion _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.None;

      // Used to cache wildcard searches: key is expression, value is match status.
      private Dictionary<string, bool> _wildcardToApiVersionSupportedMap = new Dictionary<string, bool>();

      /// <summary>
      /// Guards _connection in Connect, Reconnect, Disconnect, IsConnected and
      /// RefreshConnectionStatus. A C# lock is re-entrant for the same thread, so IsConnected and
      /// Reconnect can run while Connect already holds it.
      /// </summary>
      private readonly object _lockObject = new object();

      // internal VI SDK:
      private InternalVimApi_60.InternalServiceInstanceContent _internalServiceContent50;
      /// <summary>
      /// Each GetInternalVimService method fills its own cache field on its first successful call.
      /// Nothing in this class clears these fields, so the cached content stays in place across
      /// reconnects.
      /// </summary>
      private InternalVimApi_60.InternalServiceInstanceContent _internalServiceContent49;
      private InternalVimApi_60.InternalServiceInstanceContent _internalServiceContent41;

      /// <summary>
      /// Lower-level client assigned only in the constructor. Its VimService proxy carries the URL,
      /// timeout and session cookies that the internal-service proxies copy.
      /// </summary>
      private EvteTo.Vim.VimClient _vimClient;
      /// <summary>
      /// Owning client. It supplies Config, ErrorService, ConnectionId and RefCount, and through
      /// its ConnectivityService the version checks that several methods here call.
      /// </summary>
      private readonly VimClient _client;
      /// <summary>
      /// User name as it is specified in VimClient.Config.
      /// </summary>
      private string _loggedInUser;

      /// <summary>
      /// Null means not loaded yet. An empty list means loading was tried and found nothing, which
      /// sends version checks to About.ApiVersion.
      /// </summary>
      private List<string> _supportedApiVersions;

      #endregion

      #region Properties

      /// <summary>
      /// Lower-level client used by GetLinkedServers and GetSessionTicket.
      /// </summary>
      public EvteTo.Vim.VimClient ViNetClient
      {
         get { return _vimClient; }
      }

      /// <summary>
      /// Builds a new internal-API proxy on each call, reusing the main proxy's URL, timeout and
      /// cookie container so its calls run inside the already authenticated session. Only the first
      /// call fetches the ServiceInstance internal content; later calls hand back the cached
      /// content with the new proxy.
      /// </summary>
      public void GetInternalVimService50(
         out InternalVimApi_60.InternalVimService internalVimService50,
         out InternalVimApi_60.InternalServiceInstanceContent internalServiceContent)
      {
         internalVimService50 = new InternalVimApi_60.InternalVimService();
         internalVimService50.Timeout = _vimClient.VimService.Timeout;
         internalVimService50.Url = _vimClient.VimService.Url;
         internalVimService50.CookieContainer = _vimClient.VimService.CookieContainer;

         // If RetrieveInternalContent throws, the field stays null and the next call tries the
         // fetch again.
         if (_internalServiceContent50 == null)
         {
            InternalVimApi_60.ManagedObjectReference mor = new InternalVimApi_60.ManagedObjectReference();
            // Type and value both "ServiceInstance" address the root managed object of the
            // service.
            mor.type = "ServiceInstance";
            mor.Value = "ServiceInstance";
            _internalServiceContent50 = internalVimService50.RetrieveInternalContent(mor);
         }

         internalServiceContent = _internalServiceContent50;
      }

      /// <summary>
      /// Same steps as GetInternalVimService50, but with its own cache field, so its first call
      /// makes its own RetrieveInternalContent round trip.
      /// </summary>
      internal void GetInternalVimService49(out InternalVimApi_60.InternalVimService internalVimService49,
                                            out InternalVimApi_60.InternalServiceInstanceContent internalServiceContent)
      {
         internalVimService49 = new InternalVimApi_60.InternalVimService();
         internalVimService49.Timeout = _vimClient.VimService.Timeout;
         internalVimService49.Url = _vimClient.VimService.Url;
         internalVimService49.CookieContainer = _vimClient.VimService.CookieContainer;

         if (_internalServiceContent49 == null)
         {
            InternalVimApi_60.ManagedObjectReference mor = new InternalVimApi_60.ManagedObjectReference();
            mor.type = "ServiceInstance";
            mor.Value = "ServiceInstance";
            _internalServiceContent49 = internalVimService49.RetrieveInternalContent(mor);
         }

         internalServiceContent = _internalServiceContent49;
      }

      /// <summary>
      /// Same steps again with a third cache field; the returned proxy type matches the other two.
      /// </summary>
      public void GetInternalVimService41(out InternalVimApi_60.InternalVimService internalVimService41,
                                            out InternalVimApi_60.InternalServiceInstanceContent internalServiceContent)
      {
         internalVimService41 = new InternalVimApi_60.InternalVimService();
         internalVimService41.Timeout = _vimClient.VimService.Timeout;
         internalVimService41.Url = _vimClient.VimService.Url;
         internalVimService41.CookieContainer = _vimClient.VimService.CookieContainer;

         if(_internalServiceContent41 == null)
         {
            InternalVimApi_60.ManagedObjectReference mor = new InternalVimApi_60.ManagedObjectReference();
            mor.type = "ServiceInstance";
            mor.Value = "ServiceInstance";
            _internalServiceContent41 = internalVimService41.RetrieveInternalContent(mor);
         }

         internalServiceContent = _internalServiceContent41;
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// Only checks liveness when a connection object exists. The outer null test skips the lock
      /// on the disconnected path. The inner test repeats it because Disconnect may clear the field
      /// between the two reads.
      /// </summary>
      internal void RefreshConnectionStatus()
      {
         // NOTE: If we are currently connected, check	if the connection is alive.
         // NOTE: If we are not connected, no-op.												
         //       This is because we do not want disconnected sessions 
         //       to be auto-reconnected in PowerShell!										

         // We have to protect the current connection from being 
         // invalidated by other threads using it at the same time.					
         if (_connection != null)
         {
            lock (_lockObject)
            {
               if (_connection != null)
               {
                  _connection.RefreshConnectionStatus();
               }
            }
         }
      }

      #endregion

      /// <summary>
      /// Verifies the specified password is the expected password.
      /// </summary>
      /// <param name="password"> The password to verify.</param>
      /// <returns>True if the match; otherwise, false.</returns>
      internal bool VerifyUserPassword(string password)
      {
          // Compares with the password held in the client configuration using ordinal string
          // equality; two nulls compare equal.
          return password == _client.Config.Password;
      }

      #region Public methods

      /// <inheritdoc />
      public UserSession CurrentUserSession
      {
         get
         {
            // Returns null rather than throwing when there is no live connection.
            if (IsConnected)
            {
               return _connection.CurrentSession;
            }
            return null;
         }
      }

      /// <summary>
      /// Returns null when the server is below API 2.5, when no extension has the key, or when the
      /// extension found lists no server entries; otherwise returns the converted extension.
      /// </summary>
      public VimExtension GetExtension(string extensionKey)
      {
         // Throws the not-connected client error before any server call is made.
         TryVerifyIsConnected();

         VimExtension res = null;
         if (_client.ConnectivityService.IsApiVersionSupported(2, 5))
         {
            var manager = new EvteTo.Vim.ExtensionManager(_vimClient,
                                               _vimClient.ServiceContent.ExtensionManager);

            EvteTo.Vim.Extension extension;
            try
            {
               extension = manager.FindExtension(extensionKey);
            }
            catch (Exception exc)
            {
               // Server errors from the lookup are wrapped by the error service under this
               // resource key instead of surfacing raw.
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_ConnectivityServiceImpl_GetExtension_VIError",
                  exc);
            }

            if (extension != null &&
               extension.Server != null && extension.Server.Length > 0)
            {
               res = ToVimExtension(extension);
            }
         }

         return res;
      }

      /// <summary>
      /// Wraps the key predicate in an extension predicate, so filter receives each extension's
      /// Key.
      /// </summary>
      public IEnumerable<VimExtension> FindExtensionsByKeyFilter(Predicate<string> filter)
      {
         return FindExtensions(extension => filter(extension.Key));
      }

      /// <summary>
      /// Refreshes the extension manager's view data once, then filters and converts lazily. The
      /// filter and ToVimExtension run only when the caller enumerates the result, and again on
      /// each enumeration.
      /// </summary>
      internal IEnumerable<VimExtension> FindExtensions(Predicate<EvteTo.Vim.Extension> filter)
      {
         if (filter == null)
         {
            throw new ArgumentNullException("filter");
         }

         TryVerifyIsConnected();

         var manager = new EvteTo.Vim.ExtensionManager(_vimClient,
                                            _vimClient.ServiceContent.ExtensionManager);

         try
         {
            manager.UpdateViewData();
         }
         catch (Exception exc)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "ViCore_ConnectivityServiceImpl_FindExtensions_VIError", exc);
         }

         // A server with no extension list gives an empty list, not null.
         if (manager.ExtensionList == null)
         {
            return new List<VimExtension>(0);
         }

         return manager.ExtensionList
                       .Where(extension => filter(extension))
                       .Select(ToVimExtension);
      }

      /// <summary>
      /// Copies the extension version and each non-null server entry into implementation types. A
      /// missing Description becomes null, and a null or empty Server array gives an empty server
      /// array.
      /// </summary>
      private VimExtension ToVimExtension(EvteTo.Vim.Extension extension)
      {
         var serverInfoList = new List<VimExtensionServerInfo>();

         if (!CommonUtil.IsEmpty(extension.Server))
         {
            foreach (EvteTo.Vim.ExtensionServerInfo serverInfo in extension.Server)
            {
               if (serverInfo != null)
               {
                  var description = (serverInfo.Description != null)
                                          ? new DescriptionImpl(serverInfo.Description.Label,
                                                                serverInfo.Description.Summary)
                                          : null;

                  serverInfoList.Add(new VimExtensionServerInfoImpl(serverInfo.AdminEmail,
                        serverInfo.Company,
                        description,
                        serverInfo.Type,
                        serverInfo.Url));
               }
            }
         }

         return new VimExtensionImpl(extension.Version,
                                     serverInfoList.ToArray());
      }

      /// <inheritdoc />
      public string ServerAddress
      {
         get { return _serverAddress; }
      }

      /// <inheritdoc />
      public string ApiVersion
      {
         // These three properties read straight from the About data of the service content held by
         // _vimClient.
         get { return _vimClient.ServiceContent.About.ApiVersion; }
      }

      /// <inheritdoc />
      public string BuildVersion
      {
         get { return _vimClient.ServiceContent.About.Build; }
      }

      /// <inheritdoc />
      public string ProductLine
      {
         get { return _vimClient.ServiceContent.About.ProductLineId; }
      }

      /// <inheritdoc />
      public string InstanceUuid
      {
         get
         {
            // Default value is ""
            // If the server doesn't have an InstanceUuid or 
            // it is not provided for an unknown reason (Connectivity error for example)
            // it will remain empty string
            string id = "";
            if (_vimClient != null &&
                _vimClient.ServiceContent != null &&
                _vimClient.ServiceContent.About != null &&
                _vimClient.ServiceContent.About.InstanceUuid != null)
            {
               id = _vimClient.ServiceContent.About.InstanceUuid;
            }

            return id;
         }
      }

      /// <inheritdoc />
      public ApiVersion ApiVersionSupported
      {
         get
         {
            // Computed once and then served from the field until Connect resets it to None. The
            // checks run from lowest to highest and each passing one overwrites the value before
            // it, so the highest passing level wins. For a server at 5.1, checks up to 5.0 pass
            // and (5, 5) fails, giving Ver5_0. Ver2_0 is the floor even when every check fails.
            if (_apiVersionSupported == EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.None)
            {
               _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver2_0;

               if (_client.ConnectivityService.IsApiVersionSupported(2, 5))
               {
                  _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver2_5;
               }
               if (_client.ConnectivityService.IsApiVersionSupported(4, 0))
               {
                  _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver4_0;
               }
               if (_client.ConnectivityService.IsApiVersionSupported(4, 1))
               {
                  _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver4_1;
               }
               if (_client.ConnectivityService.IsApiVersionSupported(5, 0))
               {
                  _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver5_0;
               }
               if (_client.ConnectivityService.IsApiVersionSupported(5, 5))
               {
                  _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Ver5_5;
               }
            }

            return _apiVersionSupported;
         }
      }

      /// <inheritdoc />
      public void Connect(VimClientConfig config, AuthenticationType authenticationType)
      {
         // The unlocked check is a fast path; it is repeated under the lock so two racing threads
         // cannot both reconnect. When a live connection already exists, config is ignored.
         if (IsConnected)
         {
            return;
         }

         lock (_lockObject)
         {
            if (IsConnected)
            {
               return;
            }

            // Check
            _client.SetConfig(config);
            // A null Config after SetConfig is reported as an invalid-argument error before any
            // network call.
            if (_client.Config == null)
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_ConnectivityServiceImpl_Connect_InvalidConfiguration",
                  ErrorCategory.InvalidArgument,
                  null,
                  null,
                  typeof(ViError),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId);
            }

            // Connect
            Reconnect(authenticationType);
            // Cleared after a successful Reconnect so the next version query reloads the server's
            // version list and recomputes the API level. If Reconnect throws, these lines are
            // skipped and the old values remain.
            _supportedApiVersions = null;
            _apiVersionSupported = EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.None;

            // Apply client configuration.
            _vimClient.VimService.Timeout = config.Timeout;
            _client.SetConfig(config);
            _loggedInUser = config.Username;
         }
      }

      /// <inheritdoc />
      public void Disconnect()
      {
         // If we are currently connected, then disconnect
         // If we are not connected, then noop
         lock (_lockObject)
         {
            // A connection object that exists but is no longer Connected, for example after a
            // failed Reconnect, is dropped without a server call and the method returns quietly.
            if (!IsConnected)
            {
               // Clear expired session
               if (_connection != null)
               {
                  _connection = null;
               }
               return;
            }

            try
            {
               // _connection is cleared only after the server-side disconnect succeeds. If
               // Disconnect throws, the object stays and the failure is rethrown as a client-side
               // error naming the URL and user.
               _connection.Disconnect();
               _connection = null;

               // RefCount is reset under a lock on the client object itself, which is separate
               // from _lockObject.
               lock (_client)
               {
                  // Reset RefCount to ensure the connection is clean.
                  // (required for NDA Staging test)
                  _client.RefCount = 0;
               }
            }
            catch (Exception exc)
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_ConnectivityServiceImpl_Disconnect_DisconnectFailed",
                  ErrorCategory.InvalidArgument,
                  null,
                  exc,
                  typeof(ViError),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId,
                  _client.Config.ServiceUrl,
                  _client.Config.Username);
            }
         }
      }

      /// <inheritdoc />
      public bool IsConnected
      {
         get
         {
            // Taken under the lock so a concurrent Disconnect or Reconnect cannot swap _connection
            // between the null test and the State read.
            lock (_lockObject)
            {
               if (_connection == null)
               {
                  return false;
               }

               return (_connection.State
                       == VimClientConnection.ConnectionState.Connected);
            }
         }
      }

      /// <inheritdoc />
      public void Login(string protocol, string server, int port, string username, string password)
      {
         // Uses a new default certificate validation manager.
         Login(protocol, server, port, username, password, new ServerCertificateValidationManager());
      }

      /// <inheritdoc />
      public void Login(string protocol, string server, int port, string username, string password,
            IViServerCertificateValidationManager certificateValidationCallback)
      {
         // Create a configuration.
         var config = new VimClientConfig(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.BuildServerUrl(protocol, server, port, "/sdk"),
               server, port, username, password, certificateValidationCallback);

         // Connect
         Connect(config, AuthenticationType.Password);
         // Reached only after Connect returns without throwing. Unlike the SSPI and session paths,
         // Login does not disconnect first, so when a live connection exists Connect returns early
         // and only the address field changes.
         _serverAddress = server;
      }

      /// <inheritdoc />
      public void LoginBySspi(string protocol, string server, int port)
      {
         // Uses a new default certificate validation manager.
         LoginBySspi(protocol, server, port, new ServerCertificateValidationManager());
      }

      /// <inheritdoc />
      public void LoginBySspi(string protocol, string server, int port,
         IViServerCertificateValidationManager certificateValidationCallback)
      {
         // Create a configuration.
         var config = new VimClientConfig(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.BuildServerUrl(protocol, server, port, "/sdk"),
               server, port, "", "", certificateValidationCallback);

         //# Note:
         //# We automatically disconnect the server connection in LocalLogin
         //#     routine because we cannot let a user know
         //#      if there is a connection that she is not aware of!
         if (IsConnected)
         {
            // Any live session is closed first; otherwise Connect would return early on it instead
            // of opening a session for the SSPI identity.
            Disconnect();
         }

         // The empty user name in config passes Reconnect's null check, and Reconnect then fills
         // Config.Username from the name ConnectSspi returns; the returned domain is not kept.
         Connect(config, AuthenticationType.SSPI);
         _serverAddress = server;
      }

      /// <inheritdoc />
      public string LoggedInUser
      {
         // Holds config.Username as read at the end of Connect.
         [DebuggerStepThrough]
         get { return _loggedInUser; }
      }

      /// <inheritdoc />
      public string[][] GetLinkedServers()
      {
         // Returns one [name, lower-case uuid] pair for each other vimapi endpoint in the service
         // directory. It returns null when there are none or the server reports no instance uuid.
         // Any failure, including the internal content fetch, is converted by the error service.
         var linkedServers = new List<string[]>();
         try
         {
            GetInternalVimService50(out var service, out var serviceContent);
            // Check if the server has an instance uuid (all 4.0+/3i ESX/Vc versions should have one)
            if (ViNetClient.ServiceContent.About.InstanceUuid != null)
            {
               // We need the server's instance uuid to make sure we don't include itself in the list
               string serverInstanceUuid = ViNetClient.ServiceContent.About.InstanceUuid.ToLower();
               InternalVimApi_60.ServiceEndpoint[] serviceEndpoints =
                  service.QueryServiceEndpointList(serviceContent.serviceDirectory);
               if (serviceEndpoints != null)
               {
                  foreach (var serviceEndpoint in serviceEndpoints)
                  {
                     // We don't want to include itself and ESX servers (they are not legacy)
                     if (serviceEndpoint.protocol.ToLower() == "vimapi" &&
                         serviceEndpoint.instanceUuid.ToLower() != serverInstanceUuid)
                     {
                        string[] entry = {serviceEndpoint.instanceName, serviceEndpoint.instanceUuid.ToLower()};
                        linkedServers.Add(entry);
                     }
                  }
               }
            }
         }
         catch (Exception exc)
         {
            throw _client.ErrorService.ConvertRawServerException(
               "Client20_ConnectivityServiceImpl_GetLinkedServers_ViError", exc);
         }

         // An empty result is returned as null, not as an empty array.
         return (linkedServers.Count > 0) ? linkedServers.ToArray() : null;
      }

      /// <inheritdoc />
      public void LoadSession(string protocol, string server, int port, string soapSessionId,
            IViServerCertificateValidationManager certificateValidationCallback)
      {
         // Create a configuration.
         var config = new VimClientConfig(EvteTo.VimAutomation.ViCore.Util10Ps.CommonUtil.BuildServerUrl(protocol, server, port, "/sdk"),
               server, port, soapSessionId, certificateValidationCallback);

         // ### Note:
         // # We automatically disconnect the server connection in LocalLogin
         // #     routine because we cannot let a user know
         // #      if there is a connection that she is not aware of!
         if (IsConnected)
         {
            // Closed first so Connect does not return early on the existing connection and the
            // supplied session id is actually loaded.
            Disconnect();
         }

         // Connect
         Connect(config, AuthenticationType.SoapSessionId);
         // Set only after the session loads without error.
         _serverAddress = server;
      }

      /// <inheritdoc />
      public void LoadSession(string protocol, string server, int port, string soapSessionId)
      {
         // Uses a new default certificate validation manager.
         LoadSession(protocol, server, port, soapSessionId, new ServerCertificateValidationManager());
      }

      /// <inheritdoc />
      public ApiInfo GetImplementedApi()
      {
         // Lock is not needed for the static implementation.
         return new ApiInfo
         {
            ApiNamespace = "vim2",
            ApiVersion = 2f,
         };
      }

      /// <inheritdoc />
      public ApiInfo GetApiInfo()
      {
         // Needs a live connection. The version string is parsed by CommonUtil, and ApiType is
         // mapped to the enum by its name.
         TryVerifyIsConnected();

         return new ApiInfo
         {
            ApiVersion = CommonUtil.ParseViApiVersion(_vimClient.ServiceContent.About.ApiVersion),
            ApiType = CommonUtil.ConvertEnumNameBased<ApiType>(_vimClient.ServiceContent.About.ApiType)
         };
      }

      /// <inheritdoc />
      public void TryVerifyIsConnected()
      {
         // The message carries the connection id and the current ServerAddress, which is an empty
         // string when no login has succeeded.
         if (!IsConnected)
         {
            // # No longer connected to VC service '%server%'
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryVerifyIsConnected_NotConnected",
               ErrorCategory.InvalidArgument,
               null,
               null,
               typeof(ViServerConnectionException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               _client.ConnectivityService.ServerAddress);
         }
      }
      #endregion

      #region ApiVersion #region
      #region Interface methods

      /// <inheritdoc />
      public bool IsApiVersion(int majorVersion)
      {
         // A missing minor and revision count as zero, so IsApiVersion(5) is true only for a
         // server reporting 5.0 or 5.0.0, not 5.0u1 (5000001).
         return IsApiVersion(majorVersion, null, null);
      }

      /// <inheritdoc />
      public bool IsApiVersion(int majorVersion, int minorVersion)
      {
         return IsApiVersion(majorVersion, minorVersion, null);
      }

      /// <inheritdoc />
      public bool IsApiVersion(int majorVersion, int? minorVersion, int? revision)
      {
         // Exact comparison against the server's own About.ApiVersion only. Unlike
         // IsApiVersionSupported, it ignores vimServiceVersions.xml and keeps no cache.
         bool isApi = IsApiVersionSupportedCore(majorVersion, minorVersion, revision, _vimClient.ServiceContent.About.ApiVersion, true);
         return isApi;
      }

      /// <inheritdoc />
      public void TryValidateApiVersion(int majorVersion, int minorVersion)
      {
         // Exact-match check: a server at 6.0 fails TryValidateApiVersion(5, 5) even though it is
         // newer.
         if (!_client.ConnectivityService.IsApiVersion(majorVersion, minorVersion))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateApiVersion_OldVersion",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               majorVersion,
               minorVersion);
         }
      }

      /// <inheritdoc />
      public void TryValidateApiVersion(int majorVersion, int minorVersion, string parameterName)
      {
         // Same exact check; the error also names the parameter that needs this version.
         if (!_client.ConnectivityService.IsApiVersion(majorVersion, minorVersion))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateApiVersion_OldVersion_Parameterized",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               majorVersion,
               minorVersion,
               parameterName);
         }
      }

      /// <inheritdoc />
      public bool IsApiVersionSupported(int majorVersion)
      {
         // IsApiVersionSupported(4) means 4.0.0 or later.
         return IsApiVersionSupported(majorVersion, null, null);
      }

      /// <inheritdoc />
      public bool IsApiVersionSupported(int majorVersion, int minorVersion)
      {
         return IsApiVersionSupported(majorVersion, minorVersion, null);
      }

      /// <inheritdoc />
      public bool IsApiVersionSupported(int majorVersion, int? minorVersion, int? revision)
      {
         bool result;

         // Compose a string that represents the parameters of the function.
         string wildcardComposition =
            string.Format("{0}.{1}.{2} = {3}", majorVersion, minorVersion, revision,
                          _vimClient == null ? (string) null : _vimClient.ServiceContent.About.ApiVersion);

         // The cache key joins the query with the server's About.ApiVersion, and null parts format
         // as empty text. IsApiVersionSupported(4) against a server reporting 5.5 uses the key
         // "4.. = 5.5". Because the server version is in the key, a server reporting a different
         // version never reuses another's answers.
         if (_wildcardToApiVersionSupportedMap.ContainsKey(wildcardComposition))
         {
            result = _wildcardToApiVersionSupportedMap[wildcardComposition];
         }
         else
         {
            // On a miss the result is computed and stored, so later identical queries skip parsing
            // and any version-list download.
            result = IsApiVersionSupportedCore(majorVersion, minorVersion, revision, false);
            _wildcardToApiVersionSupportedMap.Add(wildcardComposition, result);
         }

         return result;
      }

      /// <summary>
      /// Static check against a caller-supplied version string; it needs no connection and uses no
      /// cache.
      /// </summary>
      internal static bool IsApiVersionSupported(int majorVersion, int? minorVersion, int? revision, string apiVersion)
      {
         return IsApiVersionSupportedCore(majorVersion, minorVersion, revision, apiVersion, false);
      }

      /// <summary>
      /// Throws with a null connection id, since no client is involved in the static check.
      /// </summary>
      internal static void TryValidateApiVersionSupported(int majorVersion, int? minorVersion, int? revision, string apiVersion)
      {
         if (!IsApiVersionSupportedCore(majorVersion, minorVersion, revision, apiVersion, false))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateApiVersionSupported_OldVersion",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               null, majorVersion, minorVersion);
         }
      }

      /// <summary>
      /// Non-exact check over the server's advertised versions: true if any listed version is at or
      /// above the request. For the list ["6.0", "5.5"] and request (5, 5), "6.0" gives 6000000
      /// &gt;= 5005000 and the loop stops there. An empty list falls back to the single
      /// About.ApiVersion.
      /// </summary>
      private bool IsApiVersionSupportedCore(int majorVersion, int? minorVersion, int? revision, bool exactVersion)
      {
         bool matchFound = false;
         var supportedVersions = SupportedApiVersions;
         if (CommonUtil.IsEmpty(supportedVersions))
         {
            matchFound = IsApiVersionSupportedCore(majorVersion, minorVersion, revision, _vimClient.ServiceContent.About.ApiVersion, exactVersion);
         }
         else
         {
            foreach (string apiVersion in SupportedApiVersions)
            {
               if (IsApiVersionSupportedCore(majorVersion, minorVersion, revision, apiVersion, exactVersion))
               {
                  matchFound = true;
                  break;
               }
            }
         }
         return matchFound;
      }

      protected List<string> SupportedApiVersions
      {
         get
         {
            // Connect sets the field back to null, so the first version check after each connect
            // reloads the list.
            if (_supportedApiVersions == null)
               InitializeSupportedApiVersions();

            return _supportedApiVersions;
         }
      }

      /// <summary>
      /// This reads the server's vimServiceVersions.xml and collects both current and prior
      /// versions. Any failure leaves an empty, non-null list. The download is therefore tried once
      /// per connection, and the version checks then use the About.ApiVersion fallback.
      /// </summary>
      private void InitializeSupportedApiVersions()
      {
         try
         {
            // Fetched from the SDK ServiceUrl plus the file name through a separate WebClient,
            // which carries neither the proxy's cookie container nor its timeout.
            string serviceUrl = _client.Config.ServiceUrl + "/vimServiceVersions.xml";
            WebClient webClient = new WebClient();
            string serviceContent = webClient.DownloadString(serviceUrl);
            XmlDocument serviceDoc = new XmlDocument();
            // With no resolver, external entity and DTD references in the downloaded text are not
            // fetched while parsing.
            serviceDoc.XmlResolver = null;
            serviceDoc.InnerXml = serviceContent;

            _supportedApiVersions = new List<string>();
            // Current versions are added before prior versions; the order only affects how soon
            // the any-match loop in IsApiVersionSupportedCore stops.
            foreach (XmlNode versionAttrNode in serviceDoc.SelectNodes("/namespaces/namespace/version"))
            {
               _supportedApiVersions.Add(versionAttrNode.InnerText);
            }
            foreach (XmlNode versionAttrNode in serviceDoc.SelectNodes("/namespaces/namespace/priorVersions/version"))
            {
               _supportedApiVersions.Add(versionAttrNode.InnerText);
            }
         }
         catch
         {
            _supportedApiVersions = new List<string>();
         }
      }

      /// <summary>
      /// This is the real implementation of the check: it will basically take a given version number and
      /// translate it into an actual number: 4.1.0 -> 4001000, 4.1 -> 4001000, 4 -> 4000000.
      /// Similarly, it will take the string version number from the server and translate it to a number using the same
      /// algorithm. After the translation is done, it will compare the two values and return true if the server version is greater.
      /// </summary>
      /// <param name="majorVersion">Major version number.</param>
      /// <param name="minorVersion">Minor version number.</param>
      /// <param name="revision">Revision number.</param>
      /// <param name="exactVersion">whether exact version is requested.</param>
      /// <param name="apiVersion">Api version to compare.</param>
      /// <returns></returns>
      private static bool IsApiVersionSupportedCore(int majorVersion, int? minorVersion, int? revision, string apiVersion,
         bool exactVersion)
      {
         try
         {
            // Build a version number from the major, minor and revision ints.
            uint desiredVersion = (uint)(majorVersion * 1000000 +
                                         (minorVersion.HasValue ? minorVersion.Value : 0) * 1000 +
                                         (revision.HasValue ? revision.Value : 0));

            // Some known values for apiVersion (from VirtualCenter 3.0 servers):
            // 3.0.1server
            // 3.5.0
            // 3.5.0server
            // 3.5.0u1
            // 3.5.0u1server
            // 3.5u1
            // 3.5u1server

            const string validAPIVersion = @"^(?<majorVersion>\d*)\.(?<minorVersion>\d*)([uU](?<update>\d*)|\.(?<revision>\d*))?(server)?$";
            // Major and minor are required. The tail is either a u-update or a dotted revision,
            // with an optional trailing "server". A string that does not match leaves the groups
            // unsuccessful.
            Match versionMatcher = Regex.Match(apiVersion, validAPIVersion);

            // A mismatch becomes a FormatException so it ends in the catch below.
            if (!versionMatcher.Groups[ "majorVersion" ].Success ||
                !versionMatcher.Groups[ "minorVersion" ].Success)
            {
               throw new FormatException();
            }

            // The update or revision, whichever is present, is added as plain units; the pattern
            // allows at most one of them. Example: "3.5u1server" gives 3000000 + 5000 + 1 =
            // 3005001, so (3, 5) passes and (4, 0) fails. Empty digit runs, as in ".5", match the
            // pattern but make uint.Parse throw FormatException.
            uint serverVersion = uint.Parse(versionMatcher.Groups["majorVersion"].Captures[0].Value) * 1000000
                                 + uint.Parse(versionMatcher.Groups["minorVersion"].Captures[0].Value) * 1000
                                 + uint.Parse(versionMatcher.Groups["update"].Captures.Count == 0 ? "0" : versionMatcher.Groups["update"].Captures[0].Value)
                                 + uint.Parse(versionMatcher.Groups["revision"].Captures.Count == 0 ? "0" : versionMatcher.Groups["revision"].Captures[0].Value);

            // Exact mode needs equality, so "4.1" matches (4, 1) but "4.1.1" (4001001) does not.
            // Otherwise any server version at or above the request passes.
            return exactVersion
                      ? serverVersion == desiredVersion
                      : serverVersion >= desiredVersion;
         }
         catch (FormatException)
         {
            // Invalid version string. Assume it is a "beta"/"private" version
            return true;
         }
      }

      /// <inheritdoc />
      public void TryValidateApiVersionSupported(int majorVersion, int minorVersion)
      {
         // Non-exact, cached check, so a 6.0 server passes a (5, 5) request here while it fails
         // TryValidateApiVersion.
         if (!_client.ConnectivityService.IsApiVersionSupported(majorVersion, minorVersion))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateApiVersionSupported_OldVersion",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               majorVersion,
               minorVersion);
         }
      }

      /// <inheritdoc />
      public void TryValidateApiVersionSupported(int majorVersion, int minorVersion, string parameterName)
      {
         // Same non-exact check; the error also names the parameter that needs this version.
         if (!_client.ConnectivityService.IsApiVersionSupported(majorVersion, minorVersion))
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateApiVersionSupported_OldVersion_Parameterized",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               majorVersion,
               minorVersion,
               parameterName);
         }
      }

      /// <inheritdoc />
      public void TryValidateEsxConnection()
      {
         // Throws unless the session is a direct host connection.
         if (!IsEsxSession())
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateEsxConnection_ConnectedToVC",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client == null ? "" : _client.ConnectionId);
         }
      }

      /// <inheritdoc />
      public void TryValidateVCConnection()
      {
         // Throws when the session is a direct host connection.
         if (IsEsxSession())
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateVCConnection_ConnectedToESX",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client == null ? "" : _client.ConnectionId);
         }
      }

      /// <inheritdoc />
      public void TryValidateVCenterConnection()
      {
         // Same test as TryValidateVCConnection, reported under its own resource key.
         if (IsEsxSession())
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_ConnectivityServiceImpl_TryValidateEsxConnection_NotConnectedToVC",
               ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client == null ? "" : _client.ConnectionId);
         }
      }

      /// <inheritdoc />
      public bool IsEsxSession()
      {
         // Depends on the ApiType the server reports: HostAgent counts as an ESX session and any
         // other type does not. GetApiInfo needs a live connection.
         return (_client.ConnectivityService.GetApiInfo().ApiType == ApiType.HostAgent);
      }

      internal string GetSessionCookie()
      {
         // Takes the cookies the main proxy holds for the service URL and returns the string form
         // of the first one; any other cookies for that URL are ignored.
         var cookies = _vimClient.VimService.CookieContainer.GetCookies(new Uri(_client.Config.ServiceUrl));
         return cookies[0].ToString();
      }

      internal string GetSessionTicket()
      {
         // Stays null for servers below API 4.0, where no clone ticket is requested.
         string cloneTicket = null;

         // The "Clone session" feature (via CloneTicket) was introduced in 4.0
         // We need to check for the ApiVersion, though because the call to
         // GetCloneTicket can take place later on as well.
         if (this.IsApiVersionSupported(4))
         {
            try
            { 
               EvteTo.Vim.VimClient vimClient = ViNetClient;
               EvteTo.Vim.SessionManager sessionManager = new EvteTo.Vim.SessionManager(vimClient, vimClient.ServiceContent.SessionManager);
               // Acquiring a ticket is a server call; any error is converted by the error service.
               cloneTicket = sessionManager.AcquireCloneTicket();
            }
            catch (Exception exc)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_ConnectivityServiceImpl_GetSessionTicket_ViError", exc);
            }
         }
         return cloneTicket;
      }

      #endregion
      #endregion

      #region Connect-Disconnect helper functions.

      /// <summary>
      /// Logging registration happens for each supported service type before the VimClientImpl is
      /// created. _vimClient is assigned only here, so all connects reuse it; Reconnect replaces
      /// the VimClientConnection but not this client.
      /// </summary>
      public ConnectivityServiceImpl(VimClient client)
      {
         _client = client;
         _vimClient = null;

         // If logging is enabled, we should enable logging of all calls up front.
         foreach (Type type in EvteTo.Vim.VimClientImpl.GetSupportedVimServiceTypes())
         {
            EvteTo.VimAutomation.Logging.SoapInterceptor.SoapInterceptor.LogCallsFromType(type);
         }

         _vimClient = new EvteTo.Vim.VimClientImpl();
      }

      /// <summary>
      /// Fills the connect-failed resource template with the service URL and user name, and appends
      /// a non-null reason after ". ".
      /// </summary>
      private string FormatConnectionErrorMessage(string reason)
      {
         string message = string.Format(ResourceHelper.ResourceService.GetString(
            "Client20_ConnectivityServiceImpl_FormatConnectionErrorMessage_ConnectFailed"),
            _client.Config.ServiceUrl,
            _client.Config.Username);

         if (reason != null)
         {
            message += ". " + reason;
         }

         return message;
      }

      /// <summary>
      /// Opens a new VimClientConnection from _client.Config with the chosen authentication type,
      /// then writes the resolved user name and the authentication type back into the config.
      /// Connect calls it while already holding _lockObject, which the same thread may take again.
      /// </summary>
      private void Reconnect(AuthenticationType authenticationType)
      {
         lock (_lockObject)
         {
            // ### Check input params
            if (_client.Config.ServiceUrl == null ||
                (_client.Config.Username == null
                 && _client.Config.SoapSessionId == null))
            {
               throw ExceptionHelper.CreateClientSideException(
                  "Client20_ConnectivityServiceImpl_Reconnect_BadConfiguration",
                  ErrorCategory.InvalidArgument,
                  null,
                  null,
                  typeof(ViError),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId);
            }

            // ### Connect
            try
            {
               // The new connection replaces the old one before connecting, so a failed attempt
               // leaves a non-connected object that IsConnected reports as false and Disconnect
               // later drops.
               _connection = new VimClientConnection("ServiceInstance", _client);

               // ### connect
               if (authenticationType == AuthenticationType.SSPI)
               {
                  // SSPI connection is the only one that supports real authentication.
                  _connection.ConnectSspi(_client.Config.ServiceUrl, _client.Config.CertificateValidationCallback, out var userName, out var domain);
                  _client.Config.Username = userName;
               }
               else if (authenticationType == AuthenticationType.SoapSessionId)
               {
                  _connection.LoadSession(_client.Config.ServiceUrl,
                                          _client.Config.SoapSessionId,
                                          _client.Config.CertificateValidationCallback);
                  // For a loaded session, the user name comes from the session the server returns.
                  _client.Config.Username = _connection.CurrentSession.UserName;
               }
               else
               {
                  // Passed by ref so the user name the connection settles on is written back to
                  // the config.
                  string username = _client.Config.Username;
                  _connection.Connect(
                     _client.Config.ServiceUrl,
                     ref username,
                     _client.Config.Password,
                     _client.Config.CertificateValidationCallback);
                  _client.Config.Username = username;
               }
               // Recorded only after the connect call succeeds.
               _client.Config.AuthenticationType = authenticationType;
            }
            catch (WebException webEx)
            {
               string errMsgKey;

               // Socket-level failures are classed as bad network before the status code is
               // examined.
               if (webEx.InnerException is SocketException)
               {
                  errMsgKey = "Client20_ConnectivityServiceImpl_Reconnect_BadNetworkConnection";
               }
               else
               {
                  switch (webEx.Status)
                  {
                     case WebExceptionStatus.NameResolutionFailure:
                        errMsgKey = "Client20_ConnectivityServiceImpl_Reconnect_NameResolutionFailure";
                        break;
                     case WebExceptionStatus.ProtocolError:
                        // The 503 case is recognised only by this exact message text. Any other
                        // protocol error, including a 503 with different wording, gets the generic
                        // protocol-error key.
                        if (webEx.Message ==
                            "The request failed with HTTP status 503: Service Unavailable.")
                        {
                           errMsgKey = "Client20_ConnectivityServiceImpl_Reconnect_ServiceUnavailable";
                        }
                        else
                        {
                           errMsgKey = "Client20_ConnectivityServiceImpl_Reconnect_ProtocolError";
                        }
                        break;
                     case WebExceptionStatus.TrustFailure:
                        errMsgKey = "Client20_ConnectivityServiceImpl_Reconnect_CertificateError";
                        break;
                     default:
                        // Unmapped statuses leave here as a converted server exception instead of
                        // the ObjectNotFound connection error below.
                        throw _client.ErrorService.ConvertRawServerException(
                           "Client20_ConnectivityServiceImpl_Reconnect_WebException",
                           webEx);
                  }
               }

               // Every mapped case ends as a ViServerConnectionException-typed error that keeps
               // the WebException as its inner exception.
               throw ExceptionHelper.CreateClientSideException(
                  errMsgKey,
                  ErrorCategory.ObjectNotFound,
                  null,
                  webEx,
                  typeof(ViServerConnectionException),
                  ResourceHelper.ResourceService,
                  _client.ConnectionId);
            }
            catch (SoapException soapEx)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_ConnectivityServiceImpl_Reconnect_SoapException",
                  soapEx);
            }
            catch (ViServerConnectionException)
            {
               // Rethrown unchanged; without this clause the general Exception handler below would
               // wrap connection errors raised inside the try a second time.
               throw;
            }
            catch (Exception exc)
            {
               throw _client.ErrorService.ConvertRawServerException(
                  "Client20_ConnectivityServiceImpl_Reconnect_Exception",
                  exc);
            }
         }
      }

      #endregion
      
      #region Not interface methods

      public bool IsDirectConnectionToHost(VMHostInterop host)
      {
         // True only for a direct host session whose login address equals the host's name under
         // case-sensitive string equality, so logging in by IP address does not match a host
         // listed by its DNS name.
         return (IsEsxSession() && host.Name == ServerAddress);
      }

      /// <summary>Instantiate a Uri object with the value of the setting 
      /// indicates Security Token Service Uri.
      /// </summary>
      /// <returns>The Uri to STS in case of set value; otherwise, null.</returns>
      private Uri GetSecurityTokenServiceUri()
      {
         Uri stsUri;
         // GetSetting throws when the option is missing or returned more than once, so a null here
         // comes only from a null value or text that is not an absolute Uri.
         Uri.TryCreate(GetSetting<string>(STS_URI_SETTING_ID) ?? string.Empty,
                       UriKind.Absolute,
                       out stsUri);

         return stsUri;
      }

      /// <summary>Instantiate a Uri object with the value of the setting indicates Lookup 
      /// Service Uri.
      /// </summary>
      /// <returns>The Uri to Lookup Service.</returns>
      public Uri GetLookupServiceUri()
      {
         // The lookup service is assumed to run on the same host as the STS, over https on port
         // 443 at /lookupservice/sdk; null when the STS Uri is not set.
         Uri stsUri = GetSecurityTokenServiceUri();
         if (stsUri == null) return null;
         // Only the host is kept; the STS Uri's scheme, port and path are replaced by https, 443
         // and the lookup path.
         string host = stsUri.Host;

         UriBuilder sdkUrl = new UriBuilder("https",
                                            host,
                                            DEFAULT_LOOKUP_SERVICE_PORT,
                                            LOOKUP_SERVICE_ENDPOINT_PATH);

         // Because 443 is the default https port, the Uri's string form leaves the port out.
         return sdkUrl.Uri;         
      }

      /// <summary>
      /// Query the setting by provided settingKey.
      /// </summary>
      /// <typeparam name="T">Type of the setting value.</typeparam>
      /// <param name="settingKey">Identifier of the setting.</param>
      /// <returns>The value of the setting.</returns>
      /// <exception cref="VimException">If there isn't any value for the specified setting.</exception>
      public T GetSetting<T>(string settingKey)
      {
         // Asks the server's option manager for the key and needs exactly one option back.
         EvteTo.Vim.OptionManager optionManager = new EvteTo.Vim.OptionManager(_vimClient,
                                                         _vimClient.ServiceContent.Setting);

         EvteTo.Vim.OptionValue[] options = optionManager.QueryOptions(settingKey);
         
         // Zero options and more than one option both give the same not-found error.
         if (options == null || options.Length != 1)
         {
            throw new VimException("ViCore_ConnectivityServiceImpl_GetSetting_NoSettingReturned",
                                   ErrorCategory.ObjectNotFound,
                                   string.Format(Impl.Resources.Strings.ViCore_ConnectivityServiceImpl_GetSetting_NoSettingReturned, settingKey), 
                                   VimExceptionSeverity.Terminating, 
                                   null, 
                                   null,
                                   null,
                                   null);
         }

         // The value is cast, not converted, so T must match the stored runtime type or an
         // InvalidCastException is thrown.
         return (T)options[0].Value;
      }

      #endregion
   }
}
