/*
 * Wraps the inventory service for tag work: it finds the service's URI and key, logs in with a
 * session ticket taken from the VC connection, and runs category, tag and XQuery calls against it.
 * The service info is looked up once and cached. The login's session cookie is kept in the SOAP
 * client's CookieContainer, and the plain HTTP XQuery and logout requests reuse it. Every public
 * call goes through InvokeServerMethod, which connects on first use, invokes the named method by
 * reflection, turns web and SOAP faults into the module's errors, and after a not-authenticated
 * error logs in again and retries once. When the matching VC connection closes, the
 * ConnectionClosed handler subscribed at connect time logs the session out.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using InternalVimApi_60;
using InventoryService_55;
using EvteTo.Binding.Ls2;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Util10;
using Strings = EvteTo.VimAutomation.ViCore.Impl.Resources.Strings;
using InternalVimService = InternalVimApi_60.InternalVimService;
using InventoryServiceProxy_55 = InventoryService_55.DataserviceService;
using DataserviceService = InventoryService_55.DataserviceService;
using ManagedObjectReference = InventoryService_55.ManagedObjectReference;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.VimException;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging
{
   /// <summary>
   /// Holds one client's session against the inventory service. Instances are made only through
   /// CreateInstance, because the constructor is private.
   /// </summary>
   internal class InventoryServiceProxy
   {
      private const string IS_MOREF_TYPE = "InventoryService";
      private const string IS_MOREF_VALUE = "service";
      private const string IS_SESSION_MANAGER_MOREF_TYPE = "InventoryServiceSessionManager";
      private const string IS_SESSION_MANAGER_MOREF_VALUE = "sessionManager";
      private const string IS_TAG_MANAGER_MOREF_TYPE = "InventoryServiceTagManager";
      private const string IS_TAG_MANAGER_MOREF_VALUE = "tagManager";
      private const string ADVANCED_SETTING_VIM_API_URL = "VirtualCenter.VimApiUrl";

      /// <summary>
      /// The VC connection used to get session tickets, settings, the API version and the
      /// connection id that tags every error raised here.
      /// </summary>
      private readonly VimClient _client;
      private readonly ManagedObjectReference _rootMoRef;
      private readonly ManagedObjectReference _sessionManagerMoRef;
      private readonly ManagedObjectReference _tagManagerMoRef;
      /// <summary>
      /// Filled lazily by the InventoryServiceInfo property. TryLoginWithVcTicket may replace its
      /// serviceUri in place, and every later request then uses that adjusted URI.
      /// </summary>
      private InventoryServiceInfo _inventoryServiceInfo;
      /// <summary>
      /// Created once by InitInventoryServiceClient and reused. Its CookieContainer holds the
      /// current session: null means no session.
      /// </summary>
      private InventoryServiceProxy_55 _inventoryServiceClient;
      /// <summary>
      /// Set only after a successful login and cleared in Disconnect. It keeps Connect from logging
      /// in twice or subscribing the close handler twice.
      /// </summary>
      private bool _isConnected;

      /// <summary>
      /// Builds the three fixed references that address the service root, the session manager and
      /// the tag manager. Tag category creation and tag attach or detach calls pass the tag manager
      /// reference.
      /// </summary>
      private InventoryServiceProxy(VimClient client)
      {
         _client = client;
         _rootMoRef = new ManagedObjectReference
         {
            type = IS_MOREF_TYPE,
            Value = IS_MOREF_VALUE
         };

         _sessionManagerMoRef = new ManagedObjectReference
         {
            type = IS_SESSION_MANAGER_MOREF_TYPE,
            Value = IS_SESSION_MANAGER_MOREF_VALUE
         };

         _tagManagerMoRef = new ManagedObjectReference
         {
            type = IS_TAG_MANAGER_MOREF_TYPE,
            Value = IS_TAG_MANAGER_MOREF_VALUE
         };
      }

      /// <summary>
      /// With startConnected false no network call happens here. The first service call connects
      /// through InvokeServerMethod instead.
      /// </summary>
      public static InventoryServiceProxy CreateInstance(VimClient client, bool startConnected)
      {
         var proxy = new InventoryServiceProxy(client);
         if (startConnected)
            proxy.Connect();

         return proxy;
      }

      #region Properties

      /// <summary>
      /// The first read runs the service directory query and, on 6.0+, the lookup service query.
      /// Later reads return the cached object without querying again.
      /// </summary>
      public InventoryServiceInfo InventoryServiceInfo
      {
         get
         {
            if (_inventoryServiceInfo == null)
               _inventoryServiceInfo = GetInventoryServiceInfo();

            return _inventoryServiceInfo;
         }
      }

      #endregion

      #region Connection Management

      /// <summary>
      /// Order matters here. The tagging support check and the login run before _isConnected is set
      /// and before the handler is subscribed. If either one throws, the proxy stays disconnected
      /// with no handler attached, and the next call tries again from the start.
      /// </summary>
      private void Connect(bool useSso = false)
      {
         if (_isConnected) return;

         SharedParameterHelper.TryValidateServerSupportsTagging(_client);
         ConnectToIS(useSso);

         _isConnected = true;

         CoreServiceFactory.CoreService.ConnectionService.ConnectionClosed += OnVimServiceConnectionClosed;
      }

      /// <summary>
      /// Also called from InvokeServerMethodInternal to re-login after the session has expired. Any
      /// failure of the ticket login is rethrown as a ViError that carries the service URI and the
      /// original message.
      /// </summary>
      private void ConnectToIS(bool useSso = false)
      {
         if (useSso)
         {
            throw new NotSupportedException();
         }
         else
         {
            try
            {
               TryLoginWithVcTicket();
            }
            catch (Exception ex)
            {
               throw CreateConnectInventoryServiceExceptionWrapper(ex);
            }            
         }
      }


      // Use ticket reservation to log into IS
      private void TryLoginWithVcTicket()
      {
         // Resets the client's URL and clears any old cookie before the first attempt, so a failed
         // attempt cannot leave a stale session behind.
         InitInventoryServiceClient();

         try
         {
            LoginWithVcTicket();
         }
         catch (Exception ex)
         {
            // If this is a host name resolution issue try to work around it. We may be connected to an older VC which returns inaccessible host name
            // The client may be able to resolve the host name in which case using the VC host name for IS endpoint will work
            if (IsHostNameResolutionWebException(ex))
            {
               // Swaps the host only in the case GetAdjustedServiceEndpointUri accepts. An
               // unchanged URI means no workaround applies, and the original exception is
               // rethrown.
               var isEndpointUri = GetAdjustedServiceEndpointUri(InventoryServiceInfo.serviceUri);
               if (isEndpointUri != InventoryServiceInfo.serviceUri)
               {
                  // This writes into the cached info, so logout, XQuery and later re-logins all
                  // target the adjusted host.
                  InventoryServiceInfo.serviceUri = isEndpointUri;

                  // Reinit client and reattempt connection
                  InitInventoryServiceClient();
                  // This is the only retry. If the second login fails, its exception propagates to
                  // ConnectToIS and gets wrapped there.
                  LoginWithVcTicket();
                  return;
               }
            }

            throw;
         }
      }

      /// <summary>
      /// Gets a session ticket from the VC's internal session manager, scoped to the inventory
      /// service's serviceKey. It sends that ticket in a login request to the service URI and keeps
      /// the returned cookie for the SOAP client.
      /// </summary>
      private void LoginWithVcTicket()
      {
         var viNetClient = _client.ConnectivityService.ViNetClient;
         
         InternalVimService internalVimService;
         InternalServiceInstanceContent serviceInstanceContent;
         _client.ConnectivityService.GetInternalVimService50(out internalVimService, out serviceInstanceContent);

         var vimSessionManager = new EvteTo.Vim.SessionManager(viNetClient, viNetClient.ServiceContent.SessionManager);
         // The internal API needs its own ManagedObjectReference type, so type and value are
         // copied from the regular session manager's reference.
         var sessionManagerMoRef = new InternalVimApi_60.ManagedObjectReference
         {
            type = vimSessionManager.MoRef.Type,
            Value = vimSessionManager.MoRef.Value
         };

         var ticket = internalVimService.AcquireSessionTicket(sessionManagerMoRef, InventoryServiceInfo.serviceKey);
         var loginWebRequest = InventoryServiceEndpointHelper.CreateLoginByTicketWebRequest(InventoryServiceInfo.serviceUri.ToString(), ticket);
         using (var loginWebResponse = (HttpWebResponse) loginWebRequest.GetResponse())
         {
            var setCookie = loginWebResponse.Headers["Set-Cookie"];
            // With no Set-Cookie header the container stays null, as InitInventoryServiceClient
            // left it. Later calls then go out without a session and can come back as
            // unauthorized.
            if (!string.IsNullOrEmpty(setCookie))
            {
               var cookieContainer = new CookieContainer();
               // The cookie is bound to ResponseUri, the address the response finally came from,
               // so requests to that host send it back.
               cookieContainer.SetCookies(loginWebResponse.ResponseUri, setCookie);
               _inventoryServiceClient.CookieContainer = cookieContainer;
            }
         }
      }

      /// <summary>
      /// The event fires for every closed connection in the process. Only the one whose id matches
      /// this client's connection triggers a logout.
      /// </summary>
      private void OnVimServiceConnectionClosed(VIConnection connection)
      {
         // If this is the connection to the VC the we are connected to
         if (connection.Id == _client.ConnectionId)
         {
            // Disconnect the IS client
            try
            {
               Disconnect();
            }
            catch (Exception ex)
            {
               // A handler has no caller to throw to, so a failed logout is turned into an error
               // with Normal severity and passed to the error service instead.
               var exceptionToLog = ExceptionHelper.CreateClientSideException(
                        "ViCore_TaggingServiceImpl_OnVimServiceConnectionClosed_DisconnectError",
                        ErrorCategory.InvalidOperation,
                        null /*failed object*/,
                        ex /*innerException*/,
                        typeof(VimException),
                        ResourceHelper.ResourceService,
                        _client.ConnectionId
                     );
               exceptionToLog.Severity = VimExceptionSeverity.Normal;

               // Log the exception
               CoreServiceFactory.CoreService.ErrorService.ProcessError(exceptionToLog);
            }
         }
      }

      /// <summary>
      /// Does nothing when not connected. Any WebException other than 401 is rethrown, but only
      /// after the finally block has cleared the cookie, reset the flag and removed the handler, so
      /// the proxy ends up disconnected either way.
      /// </summary>
      private void Disconnect()
      {
         if (!_isConnected) return;

         try
         {
            // Logout the user session
            var logoutWebRequest = InventoryServiceEndpointHelper.CreateLogoutWebRequest(InventoryServiceInfo.serviceUri.ToString(), _inventoryServiceClient.CookieContainer);
            // The response is disposed right away. Only the request's success or failure matters
            // here.
            using (var logoutWebResponse = (HttpWebResponse) logoutWebRequest.GetResponse()) { }
         }
         catch (WebException ex)
         {
            // Ignore unauthorized errors as the IS client may have been disconnected from VC
            if (!IsHttpUnauthoriziedException(ex))
               throw;
         }
         finally
         {
            // Ensure that the client is in disconnected state
            CleanupISClientState();
            _isConnected = false;

            // Unsubscribe connection closed event to cleanup any dangling event handlers
            CoreServiceFactory.CoreService.ConnectionService.ConnectionClosed -= OnVimServiceConnectionClosed;
         }
      }

      /// <summary>
      /// The URL always comes from the current InventoryServiceInfo.serviceUri plus the API path,
      /// so calling this again after the URI changes points the existing client at the new host.
      /// </summary>
      private void InitInventoryServiceClient()
      {
         if (_inventoryServiceClient == null)
            _inventoryServiceClient = new InventoryServiceProxy_55();

         // Ensure that we target only the API folder in case the URL has any other endpoint
         _inventoryServiceClient.Url = InventoryServiceEndpointHelper.AppendApiEndpointPath(InventoryServiceInfo.serviceUri.ToString());

         CleanupISClientState();
      }

      /// <summary>
      /// Dropping the container forgets the session cookie. The next request goes out
      /// unauthenticated until the next login sets a new one.
      /// </summary>
      private void CleanupISClientState()
      {
         _inventoryServiceClient.CookieContainer = null;
      }

      #endregion

      #region Helpers

      /// <summary>
      /// Replaces the host of serviceUri only when all three conditions hold. The server name
      /// configured for the client must differ from the service host, VimApiUrl must be readable,
      /// and VimApiUrl's host must equal the service host. For example, with configured host A and
      /// both the service URI and VimApiUrl on host B, the result is the service URI with host A
      /// and the same scheme, port and path. In every other case the input is returned unchanged.
      /// </summary>
      private Uri GetAdjustedServiceEndpointUri(Uri serviceUri)
      {
         var serviceUriAdjusted = serviceUri;
         // Compare host names to see if they match
         var expectedServerName = new UriBuilder(_client.Config.Server).Host;
         if (expectedServerName != serviceUri.Host)
         {
            // Get the host name from the VimApiUrl
            Uri vimApiUri = null;
            try
            {
               // Any failure reading the setting leaves vimApiUri null, and that keeps the URI
               // unchanged.
               vimApiUri = GetVimApiUri();
            }
            catch { } // If an exception happened it most likely means that we are not connected to VC

            // If the hostnames from VimApiUrl and IS endpoint are the same
            // it means that the IS and VC are registered with the same hostname
            // but the InventoryService is reporting wrong host name very probably
            // due to bug in IS registration during initial deployment
            if (vimApiUri != null && vimApiUri.Host == serviceUri.Host)
            {
               // Build the new URI
               var endpointBuilder = new UriBuilder(serviceUri)
               { 
                  Host = expectedServerName
               };

               serviceUriAdjusted = endpointBuilder.Uri;
            }
         }

         return serviceUriAdjusted;
      }

      /// <summary>
      /// Returns null unless the connection is to a VirtualCenter API and the
      /// VirtualCenter.VimApiUrl advanced setting has a non-null first value. A value that is not a
      /// valid URI makes the Uri constructor throw.
      /// </summary>
      private Uri GetVimApiUri()
      {
         Uri vimApiUri = null;
         if (_client.ConnectivityService.GetApiInfo().ApiType == ApiType.VirtualCenter)
         {
            var viServer = ViCoreServiceFactory.ViCoreService.ClientManager.GetServerByConnectionId(_client.ConnectionId);
            var vimApiUriSetting = _client.SystemManagementService.GetAdvancedSetting(viServer, new[] { ADVANCED_SETTING_VIM_API_URL });
            if (!CommonUtil.IsEmpty(vimApiUriSetting) && vimApiUriSetting[0].Value != null)
            {
               vimApiUri = new Uri(vimApiUriSetting[0].Value.ToString());
            }
         }

         return vimApiUri;
      }

      /// <summary>
      /// Returns true for a DNS failure, and also for an HTTP 502 Bad Gateway response. Both cases
      /// start the host name workaround in TryLoginWithVcTicket.
      /// </summary>
      private static bool IsHostNameResolutionWebException(Exception ex)
      {
         var isHostNameResolution = false;
         if (ex is WebException)
         {
            var webEx = (WebException) ex;
            if (webEx.Status == WebExceptionStatus.NameResolutionFailure)
            {
               isHostNameResolution = true;
            }
            else if (webEx.Status == WebExceptionStatus.ProtocolError)
            {
               var httpWebResponse = (HttpWebResponse) webEx.Response;
               if (httpWebResponse.StatusCode == HttpStatusCode.BadGateway)
                  isHostNameResolution = true;
            }
         }

         return isHostNameResolution;
      }

      #endregion

      #region InventoryServiceInfo

      /// <summary>
      /// The serviceKey always comes from the service directory, because the ticket login needs it
      /// even on 6.0+. On those versions only serviceUri and instanceId are replaced, with the
      /// lookup service URI and "GLOBAL".
      /// </summary>
      private InventoryServiceInfo GetInventoryServiceInfo()
      {
         // By default get IS endpoint from service directory (e.g. < 6.0)
         var inventoryServiceInfo = GetInventoryServiceInfoFromServiceDirectory();

         // In 6.0+ get IS endpoint from lookup service
         if (_client.ConnectivityService.IsApiVersionSupported(6, 0))
         {
            var isServiceUri = GetInventoryServiceUriLromLookupService();
            inventoryServiceInfo.serviceUri = isServiceUri;
            inventoryServiceInfo.instanceId = "GLOBAL";
         }

         return inventoryServiceInfo;
      }

      /// <summary>
      /// Resolves the URI in three lookups: VC registration by the VirtualCenter.FQDN setting, then
      /// the inventory service registered on that VC's node, then that registration's first
      /// endpoint. Each missing step throws its own ObjectNotFound VimException.
      /// </summary>
      private Uri GetInventoryServiceUriLromLookupService()
      {
         var lookupServiceUri = _client.ConnectivityService.GetLookupServiceUri();
         if (lookupServiceUri == null)
         {
            throw new VimException(
               "ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoLookupServiceUri",
               ErrorCategory.ObjectNotFound,
               Strings.ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoLookupServiceUri,
               VimExceptionSeverity.Error,
               null,
               null,
               null,
               null);
         }

         var lookupServiceClient = LookupServiceClient.Create(lookupServiceUri, 10485760);

         var vcFqdn = _client.ConnectivityService.GetSetting<string>("VirtualCenter.FQDN");
         var vcRegistrationInfo = lookupServiceClient.FindVcServiceByHostName(vcFqdn);
         if (vcRegistrationInfo == null)
         {
            throw new VimException(
               "ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoVcRegistration",
               ErrorCategory.ObjectNotFound,
               string.Format(Strings.ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoVcRegistration, vcFqdn),
               VimExceptionSeverity.Error,
               null,
               null,
               null,
               null);
         }

         var isRegistrationInfo = lookupServiceClient.FindInventoryServiceByNodeId(vcRegistrationInfo.nodeId);
         if ((isRegistrationInfo == null) || (isRegistrationInfo.serviceEndpoints == null))
         {
            throw new VimException(
               "ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsRegistration",
               ErrorCategory.ObjectNotFound,
               string.Format(Strings.ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsRegistration, vcRegistrationInfo.nodeId),
               VimExceptionSeverity.Error,
               null,
               null,
               null,
               null);
         }
            
         // Only the first endpoint is used. A missing URL or one that does not parse as an
         // absolute URI counts the same as having no endpoint.
         var isEndpoint = isRegistrationInfo.serviceEndpoints.FirstOrDefault();
         if ((isEndpoint == null) || (isEndpoint.url == null) || !Uri.TryCreate(isEndpoint.url, UriKind.Absolute, out Uri isEndpointUri))
         {
            throw new VimException(
               "ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsUrl",
               ErrorCategory.ObjectNotFound,
               Strings.ViCore_InventoryServiceProxy_GetInventoryServiceInfo_NoIsUrl,
               VimExceptionSeverity.Error,
               null,
               null,
               null,
               null);
         }

         return isEndpointUri;
      }

      private InventoryServiceInfo GetInventoryServiceInfoFromServiceDirectory()
      {
         InternalVimService internalVimService;
         InternalServiceInstanceContent serviceInstanceContent;
         _client.ConnectivityService.GetInternalVimService50(out internalVimService, out serviceInstanceContent);

         var serviceEndpoints = internalVimService.QueryServiceEndpointList(serviceInstanceContent.serviceDirectory);
         // Matches on the exact instance name built from this VC's InstanceUuid. Array.Find
         // returns the first match, or null when none matches.
         var isEndpoint = Array.Find(serviceEndpoints, e => e.instanceName.Equals(string.Format("VSPHERE-INVENTORY-SERVICE/{0}", _client.ConnectivityService.InstanceUuid)));
         if (isEndpoint == null)
         {
            throw ExceptionHelper.CreateClientSideException(
               "ViCore_TaggingServiceImpl_Inventory_Service_Endpoint_Not_Found",
               ErrorCategory.ObjectNotFound,
               null /* failedObject */,
               null /* innerException */,
               typeof(VimException),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               _client.ServerUri);
         }

         var inventoryServiceInfo = new InventoryServiceInfo
         {
            instanceId = isEndpoint.instanceUuid,
            serviceKey = isEndpoint.key,
            serviceUri = new Uri(isEndpoint.url),
         };

         return inventoryServiceInfo;
      }

      #endregion
      #region IS Service methods

      /// <summary>
      /// Routed through InvokeServerMethod on this object, not on the SOAP client. The private
      /// ExecuteXQueryInternal is found because the reflection lookup includes NonPublic, so the
      /// raw HTTP query gets the same lazy connect, error translation and single re-login retry as
      /// the SOAP calls.
      /// </summary>
      public string ExecuteXQuery(string xQuery)
      {
         return (string)InvokeServerMethod(this, "ExecuteXQueryInternal", xQuery);
      }

      // IS SOAP Service methods
      public ManagedObjectReference CreateTagCategory(InventoryServiceCategoryInfo categoryInfo)
      {
         // The new category is created under the fixed tag manager reference. The server returns a
         // reference to the new category.
         return (ManagedObjectReference) InvokeServerMethod(_inventoryServiceClient, "CreateInventoryServiceCategory", _tagManagerMoRef, categoryInfo);
      }

      public void SetTagCategory(ManagedObjectReference categoryMoRef, InventoryServiceCategoryInfo categoryInfo)
      {
         InvokeServerMethod(_inventoryServiceClient, "UpdateInventoryServiceCategoryDescription", categoryMoRef, categoryInfo);
      }

      public void DeleteTagCategory(ManagedObjectReference categoryMoRef)
      {
         InvokeServerMethod(_inventoryServiceClient, "DeleteInventoryServiceCategory", categoryMoRef);
      }

      public ManagedObjectReference CreateTag(ManagedObjectReference categoryMoRef, InventoryServiceTagInfo tagInfo)
      {
         return (ManagedObjectReference) InvokeServerMethod(_inventoryServiceClient, "CreateInventoryServiceTag", categoryMoRef, tagInfo);
      }

      public void SetTag(ManagedObjectReference tagMoRef, InventoryServiceTagInfo tagInfo)
      {
         InvokeServerMethod(_inventoryServiceClient, "UpdateInventoryServiceTagInfo", tagMoRef, tagInfo);
      }

      public void DeleteTag(ManagedObjectReference tagMoRef)
      {
         InvokeServerMethod(_inventoryServiceClient, "DeleteInventoryServiceTag", tagMoRef);
      }

      public void AttachTag(string entityQsId, ManagedObjectReference tagMoRef)
      {
         // A single tag is wrapped in a one-element array, because the service method takes a list
         // of tags per object.
         InvokeServerMethod(_inventoryServiceClient, "AttachInventoryServiceTagsToObject", _tagManagerMoRef, entityQsId, new[] { tagMoRef });
      }

      public void DetachTag(string entityQsId, ManagedObjectReference tagMoRef)
      {
         InvokeServerMethod(_inventoryServiceClient, "DetachInventoryServiceTagsFromObject", _tagManagerMoRef, entityQsId, new[] { tagMoRef });
      }

      /// <summary>
      /// Posts the query text as UTF-8 bytes with the session cookie and reads the whole response
      /// body as a string. Returns null when the response has no stream.
      /// </summary>
      private string ExecuteXQueryInternal(string xQuery)
      {
         string result = null;
         var xQueryWebRequest = InventoryServiceEndpointHelper.CreateXQueryHttpWebRequest(InventoryServiceInfo.serviceUri.ToString(), _inventoryServiceClient.CookieContainer);

         using (var requestStream = xQueryWebRequest.GetRequestStream())
         {
            var data = Encoding.UTF8.GetBytes(xQuery);
            requestStream.Write(data, 0, data.Length);
         }

         var xQueryWebResponse = (HttpWebResponse) xQueryWebRequest.GetResponse();

         using (var xQueryStream = xQueryWebResponse.GetResponseStream())
         {
            if (xQueryStream != null)
            {
               using (var reader = new StreamReader(xQueryStream))
                  result = reader.ReadToEnd();
            }
         }

         return result;
      }

      #endregion

      #region IS Exception Handling

      // Invokes server methods and handles exception translation
      private object InvokeServerMethod(object proxy, string proxyMethodName, params object[] arguments)
      {
         // Connect itself also checks _isConnected. This outer check only avoids the call once
         // already connected.
         if (!_isConnected)
            Connect();

         return InvokeServerMethodInternal(proxy, proxyMethodName, autoReconnect: true, arguments: arguments);
      }

      /// <summary>
      /// The method is looked up by name on the runtime type of proxy, and its parameter types are
      /// taken from the runtime types of the arguments. The arguments must therefore match a
      /// signature exactly. A recognised fault is rethrown as the converted ViError instead of the
      /// reflection wrapper.
      /// </summary>
      private object InvokeServerMethodInternal(object proxy, string proxyMethodName, bool autoReconnect, params object[] arguments)
      {
         object result = null;
         var methodToInvoke = proxy.GetType().GetMethod(proxyMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, CommonUtil.IsEmpty(arguments) ? null : Array.ConvertAll(arguments, argumentType => argumentType.GetType()), null);

         try
         {
            result = methodToInvoke.Invoke(proxy, arguments);
         }
         catch (TargetInvocationException tie)
         {
            var exception = TryConvertServerError(tie.InnerException);

            // Try to reconnect and reexcute call when the user has been disconnected from IS
            if ((exception.GetType() == typeof(Exceptions.NotAuthenticated)) && autoReconnect)
            {
               ConnectToIS();
               result = InvokeServerMethodInternal(proxy, proxyMethodName, autoReconnect: false, arguments: arguments);
            }
            else
            {
               throw exception;
            }
         }

         return result;
      }

      /// <summary>
      /// Never returns null. An HTTP 401 becomes NotAuthenticated, a SOAP fault is mapped through
      /// its fault type, and anything unrecognised, including SOAP faults with no known type, is
      /// wrapped as an unexpected server error carrying the original message.
      /// </summary>
      private ViError TryConvertServerError(Exception ex)
      {
         ViError converted = null;
         // The user session has been invalidated or the client is not connected to the API
         if ((ex is WebException) && IsHttpUnauthoriziedException((WebException) ex))
         {
            converted = new Exceptions.NotAuthenticated(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_NotAuthenticated",
               "This request requires HTTP authentication",
               ex,
               _client.ConnectionId);
         }
         else if (ex is SoapException)
         {
            // Handle other service types
            var soapEx = (SoapException) ex;
            var faultType = GetMethodFaultType(soapEx, typeof(DataserviceService));
            converted = CreateExceptionFromFaultType(faultType, soapEx);
         }

         // Wrap into unexpected error if we didn't translate the error to a known exception
         if (converted == null)
         {
            converted = (ViError) ExceptionHelper.CreateServerWrapperException(
               "ViCore_InventoryServiceProxy_TryConvertServerError_UnexpectedError",
               ErrorCategory.InvalidOperation,
               null /*failed object*/,
               ex /*innerException*/,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId,
               ex.Message
            );
         }

         return converted;
      }

      /// <summary>
      /// Returns null unless Detail has exactly one child node. The child's local name, minus a
      /// trailing "Fault", is looked up as a type in the namespace and assembly of
      /// inventoryServiceType. For example, a node named ManagedObjectNotFoundFault resolves to the
      /// ManagedObjectNotFound type in that namespace.
      /// </summary>
      private static Type GetMethodFaultType(SoapException ex, Type inventoryServiceType)
      {
         Type faultType = null;
         if ((ex.Detail != null) && (ex.Detail.ChildNodes.Count == 1))
         {
            var faultNode = ex.Detail.FirstChild;
            var faultName = faultNode.LocalName;
            // Remove XML "Fault" suffix from the service types
            if (faultNode.LocalName.EndsWith("Fault"))
               faultName = faultName.Substring(0, faultName.Length - "Fault".Length);

            try
            {
               // Construct a soap method type for the original service (e.g. VcApi4.ManagedObjectNotFound)
               var svcTypeName = inventoryServiceType.Namespace + "." + faultName;
               faultType = inventoryServiceType.Assembly.GetType(svcTypeName, throwOnError: false);

               // A generic RuntimeFault node names its real fault in the xsi:type attribute. For a
               // value "ns:InvalidArgument", splitting on ':' and taking the last piece gives
               // "InvalidArgument". When the attribute is absent, RuntimeFault itself is returned.
               if (faultType == typeof(InventoryService_55.RuntimeFault))
               {
                  // When RuntimeFault is returned, the fault type needs to be read from the
                  // XML type node. Extract the fault type name from the XML node name
                  const string XML_TYPE_NODE_NAME = "xsi:type";
                  var typeNode = faultNode.Attributes[XML_TYPE_NODE_NAME];
                  if (typeNode != null)
                  {
                     var typeName = typeNode.Value.Split(new[] { ':' });

                     // Construct a soap method type for the original service (e.g. VcApi4.ManagedObjectNotFound)
                     svcTypeName = inventoryServiceType.Namespace + "." + typeName[typeName.Length - 1];
                     faultType = inventoryServiceType.Assembly.GetType(svcTypeName, throwOnError: false);
                  }
               }
            }
            catch (Exception)
            {
               // Ignore exceptions while trying to find the fault type
            }
         }

         return faultType;
      }

      /// <summary>
      /// Each known fault type maps to one module exception, with the fault detail's inner XML as
      /// the message where the constructor takes one. Any other type, including null, returns null,
      /// and TryConvertServerError then wraps it as an unexpected error.
      /// </summary>
      private ViError CreateExceptionFromFaultType(Type faultType, SoapException innerException)
      {
         ViError exToReturn = null;
         string errorMessage = innerException.Detail != null ? innerException.Detail.InnerXml : null;

         if (faultType == typeof(InventoryServiceNotAuthenticatedFault))
         {
            exToReturn = new Exceptions.NotAuthenticated(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_NotAuthenticated",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryService_55.SecurityError))
         {
            exToReturn = (ViError) ExceptionHelper.CreateServerWrapperException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_SecurityError",
               ErrorCategory.SecurityError,
               null /*failed object*/,
               innerException /*innerException*/,
               typeof(EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.SecurityError),
               ResourceHelper.ResourceService,
               _client.ConnectionId
            );
         }
         else if (faultType == typeof(InventoryServiceAlreadyExistsFault))
         {
            exToReturn = new AlreadyExistsException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_AlreadyExists",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryServiceInvalidConfigurationFault))
         {
            exToReturn = new InvalidConfigurationException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_InvalidConfiguration",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryService_55.ManagedObjectNotFound))
         {
            exToReturn = new ManagedObjectNotFoundException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_ManagedObjectNotFound",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryServiceURINotFoundFault))
         {
            exToReturn = new UriNotFoundException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_UriNotFound",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryServiceInvalidTagAssociationFault))
         {
            exToReturn = new InvalidTagAssociationException(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_InvalidTagAssociation",
               errorMessage,
               innerException,
               _client.ConnectionId);
         }
         else if (faultType == typeof(InventoryService_55.InvalidArgument))
         {
            // For invalid argument faults we can't know which argument is invalid,
            // so we are throwing more generic exception with information only about
            // one of the arguments if possible
            exToReturn = EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper.NewInvalidArgument(
               "ViCore_TaggingServiceImpl_InventoryServiceProxy_InvalidArgument", 
               null,
               innerException);
         }

         return exToReturn;
      }

      private static bool IsHttpUnauthoriziedException(WebException ex)
      {
         // True only for an HTTP protocol error whose response is an HttpWebResponse with status
         // 401. A 401 marks an expired or missing session, and callers react by logging in again
         // or, during logout, by ignoring it.
         return
            // ProtocolError occurs for web HTTP web exceptions
            ex.Status == WebExceptionStatus.ProtocolError &&
            // Check if this is exception is result of unauthorized web response. This is the IS result for non
            // authenticated resource. Restore the session if we get such error.
            ((ex.Response is HttpWebResponse) && ((HttpWebResponse) ex.Response).StatusCode == HttpStatusCode.Unauthorized);
      }

      /// <summary>
      /// Reads InventoryServiceInfo for the URI in the message. If the info is not cached yet, this
      /// triggers its lookup.
      /// </summary>
      private ViError CreateConnectInventoryServiceExceptionWrapper(Exception ex)
      {
         var wrapperException = (ViError) ExceptionHelper.CreateServerWrapperException(
            "ViCore_InventoryServiceProxy_CreateConnectInventoryServiceExceptionWrapper",
            ErrorCategory.InvalidOperation,
            null /* failedObject */,
            ex /* innerException */,
            typeof(ViError),
            ResourceHelper.ResourceService,
            _client.ConnectionId,
            InventoryServiceInfo.serviceUri.ToString(),
            ex.Message
         );

         return wrapperException;
      }

      #endregion
   }
}
