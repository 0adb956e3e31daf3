using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Spring.Http;
using Spring.Http.Client.Interceptor;
using Spring.Http.Converters;
using Spring.Http.Converters.Xml;
using Spring.Rest.Client;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Cloud.Views.Connectivity;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Cloud.Views.Resources;
using EvteTo.VimAutomation.Cloud.Views.Util;
using MediaType = Spring.Http.MediaType;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Main class representing a connection a vCloud Director cloud server on which REST
   /// API operations can be performed.
   /// </summary>
   public class CloudClient : Shared.DataHelper
   {
      /// <summary>
      /// Name of the response header that carries the session token after login, and of the request
      /// header that sends it back on every later call.
      /// </summary>
      internal const String AUTHORIZATION_HEADER = "x-vcloud-authorization";

      // Current session end point.
      private const String CURRENT_SESSION_URL = "session";

      /// <summary>
      /// Process-wide compatibility setting shared by all clients. A change to it raises an event
      /// that every connected client has subscribed to.
      /// </summary>
      private static readonly CompatibilityPreference _apiVersionRestriction =
         new CompatibilityPreference();

      /// <summary>
      /// Per-thread override. Because the field is thread-static, its initialiser would only run on
      /// one thread, so it is created lazily in the getter instead.
      /// </summary>
      [ThreadStatic]
      private static CompatibilityPreference _apiVersionRestrictionInternal;

      private string _serverUrl;
      private bool _isConnected;
      private RestTemplate _restClient;
      private string _sessionKey;
      private Session _session;

      private VersionHelper _versionHelper;

      private CloudXmlSerializableHttpMessageConverter _xmlSerializableHttpMessageConverter;

      public static CompatibilityPreference ApiVersionRestriction
      {
         get
         {
            return _apiVersionRestriction;
         }
      }

      public static CompatibilityPreference ApiVersionRestrictionInternal
      {
         get
         {
            // On each thread the first read creates an empty preference, so this getter never
            // returns null.
            if (_apiVersionRestrictionInternal == null)
            {
               _apiVersionRestrictionInternal = new CompatibilityPreference();
            }
            return _apiVersionRestrictionInternal;
         }
      }

      internal class VersionConstants
      {
         internal const string API_VERSION_1_5 = "1.5";
         internal const string API_VERSION_5_1 = "5.1";
         internal const string API_VERSION_5_5 = "5.5";
         internal const string API_VERSION_5_6 = "5.6";
         internal const string CURRENT_VIEWS_VERSION = API_VERSION_5_6;
         internal const string BASIC_API_VERSION = API_VERSION_1_5;
         internal const string CONTENT_TYPE_PARAMETER_NAME = "version";
         internal const string VERSIONS_URL_ABSOLUTE = @"/api/versions";
         internal const string VERSIONS_URL_RELATIVE = @"versions";

         /// <summary>
         /// Versions this client lists as supported. Negotiation itself uses CURRENT_VIEWS_VERSION
         /// as its upper cap, not this list.
         /// </summary>
         internal static readonly IList<string> SUPPORTED_VERSION_LIST = new string[] { API_VERSION_1_5, API_VERSION_5_1 };

         internal static MediaType GetAcceptHeader(string version)
         {
            return new MediaType("application", "*+xml", new Dictionary<string, string> { { CONTENT_TYPE_PARAMETER_NAME, version } });
         }
      }

      /// <summary>
      /// True if a connection has been established to a vCloud Director cloud server.
      /// </summary>
      public Boolean IsConnected
      {
         get
         {
            return _isConnected;
         }
      }

      /// <summary>
      /// Object that encapsulates the HTTP interactions with vCloud Director.
      /// </summary>
      public RestTemplate RestClient
      {
         get
         {
            return _restClient;
         }
      }

      /// <summary>
      /// A special runtime authentication token used to authenticate REST operations. This
      /// key should be protected as it will allow any application to make vCloud credential-
      /// free connections to the server until the connection is terminated or the key expires.
      /// </summary>
      public String SessionKey
      {
         get
         {
            return _sessionKey;
         }
      }

      /// <summary>
      /// Metadata about the currently connected session.
      /// </summary>
      public Session Session
      {
         get
         {
            return _session;
         }
      }

      /// <summary>
      /// The current negotiated API version between the client and the server that this client
      /// is connected to.
      /// </summary>
      public String Version
      {
         get
         {
            return _versionHelper.NegotiatedVersion;
         }
      }

      /// <summary>
      /// Checks if the <see cref="CloudClient.Version"/> of the specific <see cref="CloudClient"/>
      /// is the same as passed <paramref name="major"/>, <paramref name="minor"/> and <paramref name="revision"/>
      /// parameters.
      /// </summary>
      /// <param name="major">The major version.</param>
      /// <param name="minor">The minor version. If minor = null, compares only the major and revision version.</param>
      /// <param name="revision">The revision version. If revision = null, compares only the major and minor version.</param>
      /// <returns></returns>
      public bool IsApiVersion(int major, int? minor, int? revision = null)
      {
         return _versionHelper.IsApiVersion(major, minor, revision);
      }

      /// <summary>
      /// Checks if the API version of the specific <see cref="CloudClient"/> is greater than or equal
      /// to the passed <paramref name="major"/>, <paramref name="minor"/> and <paramref name="revision"/>
      /// parameters.
      /// </summary>
      /// <param name="major">The major version.</param>
      /// <param name="minor">The minor version. If minor = null, compares only the major and revision version.</param>
      /// <param name="revision">The revision version. If revision = null, compares only the major and minor version.</param>
      /// <returns></returns>
      public bool IsApiVersionSupported(int major, int? minor, int? revision)
      {
         return _versionHelper.IsApiVersionSupported(major, minor, revision);
      }

      internal CloudXmlSerializableHttpMessageConverter XmlSerializableHttpMessageConverter
      {
         get
         {
            // Created on first use so that CreateRestTemplate can register the same converter
            // instance with every template this client builds.
            if (_xmlSerializableHttpMessageConverter == null)
            {
               _xmlSerializableHttpMessageConverter = CreateXmlSerializableHttpMessageConverter();
            }
            return _xmlSerializableHttpMessageConverter;
         }
      }

      private String EstablishVersionAndLoginUri()
      {
         // Negotiation calls the server's versions endpoint through _restClient, so the template
         // must already exist before this line runs.
         _versionHelper = VersionHelper.Negotiate(this);
         // Replaces the basic-version media type the converter was created with by the effective
         // version, now that the server's versions are known.
         _xmlSerializableHttpMessageConverter.SupportedMediaTypes = new MediaType[] { VersionConstants.GetAcceptHeader(GetEffectiveApiVersion()) };

         // Re-set the Accept header only if we change the session level the API version restriction compatibility.
         // The handler is subscribed once per client and removed at Disconnect.
         ApiVersionRestriction.CompatibilityPreferenceChanged -= OnCompatibilityPreferenceChanged;
         ApiVersionRestriction.CompatibilityPreferenceChanged += OnCompatibilityPreferenceChanged;

         // This is the login URL the server advertises for the basic version, or "sessions" if the
         // server does not list that version.
         return _versionHelper.LoginUrl;
      }

      private void OnCompatibilityPreferenceChanged(string apiVersion)
      {
         _xmlSerializableHttpMessageConverter.SupportedMediaTypes = new MediaType[] { VersionConstants.GetAcceptHeader(GetEffectiveApiVersion()) };
      }

      /// <summary>
      /// Sets up a connection to a vCloud Director cloud server and authenticates the supplied
      /// credentials. The negotiated API is selected according to the highest Client/Server 
      /// common version. Returns the session object for the session.
      /// </summary>
      /// <param name="serverUrl">The address of the vCloud Director cloud server to connect to.
      /// This should be the API root URL as vended on the cloud login page. It should be the same
      /// as used when creating an OrganizationReference using OrganizationReference.FindByName(...).
      /// The protocol of this address must be the same as some SupportedVersion's address.
      /// For example "https://my.cloud.com/api"</param>
      /// <param name="organization">The name of the organization being connected to, in which the
      /// user credential is stored. For example, to connect to a sales organization that will
      /// be made available, say "sales"</param>
      /// <param name="username">The name of the user. For example, to connect to make authenticated
      /// requests of the cloud as David, pass "david".</param>
      /// <param name="password">The password for the domained user. Given the above examples
      /// of organization and user name, this might be "David's org".</param>
      /// <returns>The established session object.</returns>
      public Session Connect(String serverUrl, String organization, String username, String password)
      {
         // Relative paths resolve below the last segment only when the URL ends with a slash.
         _serverUrl = serverUrl.EndsWith("/") ? serverUrl : serverUrl + "/";
         _restClient = CreateRestTemplate(_serverUrl);

         String loginUri = null;
         try
         {
            // A client error while negotiating is reported as "server not found", because the
            // versions endpoint could not be read at that address.
            loginUri = EstablishVersionAndLoginUri();
         }
         catch (HttpClientErrorException e)
         {
            throw new CloudException(
               String.Format(Strings.Views_CloudClient_Connect_CloudServerNotFound, serverUrl), null, e);
         }

         // Builds Basic authentication in the form "user@org:password". Example: david, sales, pw
         // becomes Base64 of "david@sales:pw".
         String base64Credentials = GetBase64Credentials(organization, username, password);

         HttpEntity httpEntity = new HttpEntity();
         httpEntity.Headers.Add("Authorization", "Basic " + base64Credentials);
         
         HttpResponseMessage<SessionType> response;
         Session session = null;
         try
         {
            response = _restClient.PostForMessage<SessionType>(loginUri, httpEntity);
         }
         catch (Exception ce)
         {
            // Clears the template so that a failed login leaves no half-configured template in
            // place, and the client disconnected.
            _isConnected = false;
            _restClient = null;
            throw ExceptionUtil.ConvertException(ce, this);
         }

         if (response.StatusCode == HttpStatusCode.OK)
         {
            // The session key is taken only from the response header. Later requests get it
            // through the interceptor added on the next line.
            _sessionKey = response.Headers[AUTHORIZATION_HEADER];

            _restClient.RequestInterceptors.Add(
               new AuthenticationRequestFactoryInterceptor(AUTHORIZATION_HEADER, _sessionKey));

            // _session is not assigned here. The Session property stays null after a login by
            // credentials.
            session = new Session(response.Body, this);

            // Only a 200 response marks the client as connected. Disconnect sends a DELETE only
            // when this flag is set.
            _isConnected = true;
         }
         else
         {
            _isConnected = false;
            _restClient = null;
            _sessionKey = null;
            _session = null;

            throw new CloudException(
               String.Format(Strings.Views_CloudClient_Connect_ConnectionFailed,
               _serverUrl, (HttpStatusCode)response.StatusCode, response.StatusDescription));
         }

         return session;
      }

      /// <summary>
      /// Sets up a connection to a vCloud Director cloud server and authenticates the supplied
      /// credentials. The negotiated API is selected according to the highest Client/Server 
      /// common version. Returns the session object for the session.
      /// </summary>
      /// <param name="serverUrl"> The address of the vCloud Director cloud server to connect to.
      /// This should be the API root URL as vended on the cloud login page. It should be the same
      /// as used when creating an OrganizationReference using OrganizationReference.FindByName(...).
      /// The protocol of this address must be the same as some SupportedVersion's address.
      /// For example "https://my.cloud.com/api".</param>
      /// <param name="sessionKey">A session key from another connection to the same server and service.</param>
      /// <returns></returns>
      public Session Connect(String serverUrl, String sessionKey)
      {
         // Relative paths resolve below the last segment only when the URL ends with a slash.
         _serverUrl = serverUrl.EndsWith("/") ? serverUrl : serverUrl + "/";
         _sessionKey = sessionKey;
         _restClient = CreateRestTemplate(_serverUrl);
         // The login URL is ignored because the existing key replaces sign-in. Negotiation must
         // still run to set the Accept version.
         EstablishVersionAndLoginUri();
         _restClient.RequestInterceptors
             .Add(new AuthenticationRequestFactoryInterceptor(AUTHORIZATION_HEADER,
                                                              sessionKey));

         Session session = null;
         try
         {
            // Reading "session" relative to the server URL checks that the key is valid. An
            // expired key fails here.
            session = (Session)GetView(new Uri(new Uri(_serverUrl), CURRENT_SESSION_URL));
            _isConnected = true;
         }
         catch (Exception ce)
         {
            // A failed check leaves the client disconnected, so a later Disconnect sends nothing.
            _isConnected = false;
            _restClient = null;
            _sessionKey = null;
            _session = null;
            throw ExceptionUtil.ConvertException(ce, this);
         }
         return session;
      }

      private RestTemplate CreateRestTemplate(string serverUri)
      {
         // The RequestInterceptor is registered first. On credential login the authentication
         // interceptor is appended after it.
         return new RestTemplate(serverUri)
         {
            RequestFactory = new ConfiguredHttpRequestFactory(new CustomWebClientHttpRequestFactory()),
            RequestInterceptors = { new RequestInterceptor(this) },
            MessageConverters = { XmlSerializableHttpMessageConverter, new ContentStreamHttpMessageConverter() }
         };
      }

      private class RequestInterceptor : IClientHttpRequestBeforeInterceptor
      {
         private readonly CloudClient _client;

         public RequestInterceptor(CloudClient client)
         {
            _client = client;
         }

         public void BeforeExecute(IClientHttpRequestContext request)
         {
            // The versions endpoint is left alone because it is called before any version is
            // known. Every other request sends the effective version at the time it is made.
            if (!request.Uri.AbsolutePath.EndsWith(VersionConstants.VERSIONS_URL_ABSOLUTE))
            {
               // The existing Accept header is removed before assignment so that only one
               // versioned Accept value is sent.
               request.Headers.Remove("Accept");
               request.Headers.Accept = new MediaType[] {VersionConstants.GetAcceptHeader(_client.GetEffectiveApiVersion())};
            }
         }
      }

      /// <summary>
      /// Retrieve some view object using the specified href (uri). If the view object is known in advance
      /// use the type parameter.
      /// </summary>
      /// <typeparam name="T">A derivative of a view object.</typeparam>
      /// <param name="href">The target href to be queried.</param>
      /// <returns>The view object that the specified href represents as an object of view the specified type.</returns>
      public T GetView<T>(String href) where T : Resource
      {
         // The cast throws InvalidCastException if the server returns a view of another type.
         T retval = (T)GetView(href);
         
         return retval;
      }

      /// <summary>
      /// Retrieve some view object using the specified href (uri).
      /// </summary>
      /// <param name="href">The target href to be queried.</param>
      /// <returns>The view object that the specified href represents or null.</returns>
      public SchemaConvertable GetView(String href)
      {
         Uri uri = null;
         // Only absolute http or https hrefs are accepted. Relative paths, other schemes and null
         // all end in the CloudException below.
         if (Uri.IsWellFormedUriString(href, UriKind.Absolute))
         {
            uri = new Uri(href);

            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
               uri = null;
            }
         }

         if (uri == null)
         {
            throw new CloudException(
               String.Format(Strings.Views_CloudClient_GetView_InvalidHref, href));
         }

         SchemaConvertable retval = (SchemaConvertable)GetView(uri);

         return retval;
      }

      /// <summary>
      /// Retrieves some view object using the information from the specified view entity id and view type (if any)
      /// </summary>
      /// <param name="id">The id of the entity retrieved from cloud server.</param>
      /// <param name="viewType">The type of the view inherited from a SchemaConvertable to use.</param>
      /// <returns></returns>
      public SchemaConvertable GetView(String id, Type viewType)
      {
         // An empty id is rejected with ArgumentNullException as well as a null one.
         if (String.IsNullOrEmpty(id))
         {
            throw new ArgumentNullException("id");
         }

         Entity viewEntity = GetViewEntityById(id);
         Link preferredLinkToView;
         if (viewType != null)
         {
            // With a view type given, the link for that type is chosen. Otherwise the call asks
            // for the exact level with no level given.
            preferredLinkToView = viewEntity.ResolveLinkByViewType(viewType);
         }
         else
         {
            preferredLinkToView = viewEntity.ResolveLinkByCloudApiType(null, true);
         }

         SchemaConvertable retval = GetView(new Uri(preferredLinkToView.Href));
         
         return retval;
      }

      /// <summary>
      /// Retrieves some view object using the information from the specified view entity id and preferred view level (if any)
      /// </summary>
      /// <param name="id">The id of the entity retrieved from cloud server.</param>
      /// <param name="viewLevel">The preferred view level from which the view object should be retrieved.</param>
      /// <param name="exactViewLevelOnly">If set to false, the client has more flexibility in selecting a good enough view level to be used.</param>
      /// <returns></returns>
      public SchemaConvertable GetView(String id, CIViewLevel? viewLevel, bool exactViewLevelOnly = true)
      {
         if (String.IsNullOrEmpty(id))
         {
            throw new ArgumentNullException("id");
         }

         Entity viewEntity = GetViewEntityById(id);
         Link preferredLinkToView = viewEntity.ResolveLinkByCloudApiType(viewLevel, exactViewLevelOnly);
         Uri preferredHrefToView = new Uri(preferredLinkToView.Href);

         SchemaConvertable retval = GetView(preferredHrefToView);
         return retval;
      }

      private SchemaConvertable GetView(Uri href)
      {
         object data;
         try
         {
            data = RestClient.GetForObject<Object>(href);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this);
         }

         // The view type is chosen from the runtime schema type of the response, not from the
         // caller's expectation. A null body gives a null result.
         SchemaConvertable retval = SchemaConvertable.ConvertFromSchemaObject<SchemaConvertable>(data, this);

         // Records the href actually requested, so that GetHref can fall back to it when the body
         // carries no href.
         if (retval is IOriginalHref)
         {
            ((IOriginalHref)retval).OriginalHref = href.AbsoluteUri;
         }

         return retval;
      }

      private Entity GetViewEntityById(String id)
      {
         // A new CloudServer is built for every lookup, resolved against the URL of the current
         // connection.
         CloudServer server = new CloudServer(_serverUrl, this);
         Entity viewEntity;
         try
         {
            viewEntity = server.GetEntity(id);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this);
         }

         if (viewEntity == null)
         {
            // A null entity from the server becomes EntityNotFoundException, so callers never
            // receive a null entity.
            throw new EntityNotFoundException(id, null);
         }

         return viewEntity;
      }

      /// <summary>
      /// Clean up the RestTemplate object.
      /// </summary>
      /// <returns>void</returns>
      public void Disconnect()
      {
         if (_isConnected)
         {
            // Deletes the server-side session. If the DELETE throws, the client stays marked as
            // connected.
            _restClient.Delete(CURRENT_SESSION_URL);

            _isConnected = false;
         }
         ApiVersionRestriction.CompatibilityPreferenceChanged -= OnCompatibilityPreferenceChanged;
      }

      private static String GetBase64Credentials(String organization, String username, String password)
      {
         String credentialString = String.Format("{0}@{1}:{2}", username, organization, password);
         String base64Credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentialString));
         return base64Credentials;
      }

      internal String GetEffectiveApiVersion()
      {
         string retVal;
         // The restriction wins whenever it is set. Otherwise the highest version both sides
         // support is used, so the client never asks for a version above 5.6.
         string versionFromCompatibilitySetting = GetEffectiveApiVersionRestriction();
         if (versionFromCompatibilitySetting != null)
         {
            retVal = versionFromCompatibilitySetting;
         }
         else
         {
            // Return the highest supported version by default
            retVal = _versionHelper.HighestSupportedVersion;
         }
         return retVal;
      }

      private CloudXmlSerializableHttpMessageConverter CreateXmlSerializableHttpMessageConverter()
      {
         return new CloudXmlSerializableHttpMessageConverter(
            this, new MediaType[] {VersionConstants.GetAcceptHeader(VersionConstants.BASIC_API_VERSION)});
      }

      public static string GetEffectiveApiVersionRestriction()
      {
         string retVal;
         // A per-thread setting overrides the process-wide one only when it is explicitly
         // specified. The null check never fires because the getter creates the preference.
         if (ApiVersionRestrictionInternal != null && ApiVersionRestrictionInternal.IsCompatibilitySpecified)
         {
            retVal = ApiVersionRestrictionInternal.CurrentCompatibilityTargetApi;
         }
         else
         {
            retVal = ApiVersionRestriction.CurrentCompatibilityTargetApi;
         }
         return retVal;
      }

      #region DataHelper

      // The XML converter of this client reads its type maps through the client; they are the
      // maps of the views and schema types, shared by every client.

      Dictionary<string, Type> Shared.DataHelper.ElementNameToSchemaTypeMap
      {
         get { return Util.DataHelper.Instance.ElementNameToSchemaTypeMap; }
      }

      Dictionary<string, Type> Shared.DataHelper.SchemaTypeNameToViewTypeMap
      {
         get { return Util.DataHelper.Instance.SchemaTypeNameToViewTypeMap; }
      }

      Dictionary<string, Type> Shared.DataHelper.MediaTypeToViewTypeMap
      {
         get { return Util.DataHelper.Instance.MediaTypeToViewTypeMap; }
      }

      Dictionary<Type, string> Shared.DataHelper.SchemaTypeToMediaTypeMap
      {
         get { return Util.DataHelper.Instance.SchemaTypeToMediaTypeMap; }
      }

      Type Shared.DataHelper.GetSchemaTypeByElementName(string elementName, string namespaceURI)
      {
         return Util.DataHelper.Instance.GetSchemaTypeByElementName(elementName, namespaceURI);
      }

      #endregion
   }
}
