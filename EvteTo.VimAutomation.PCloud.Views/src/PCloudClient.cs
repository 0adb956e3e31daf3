/*
 * Holds one authenticated REST connection to the cloud service and hands it to the view objects it
 * creates. Connect builds a fresh RestTemplate with an API-version Accept interceptor, the shared
 * XML converter and a redirect interceptor. It posts Basic credentials to a login resource that
 * differs between on-demand and subscription modes. Only on 201 Created does it keep the session
 * token from a mode-specific response header and add an interceptor that sends it on every later
 * request. Credentials are stored only after that success, so ReConnect can repeat the same login.
 * The Get methods are iterators: their requests run when enumeration starts, and every view they
 * yield keeps a reference to this client.
 */
using Spring.Http;
using Spring.Rest.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Security;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.PCloud.Schema;
using Spring.Http.Client.Interceptor;
using EvteTo.VimAutomation.Cloud.Util10;
using System.Collections;
using EvteTo.VimAutomation.PCloud.Views.Resources;
using EvteTo.VimAutomation.PCloud.Views.Util;


namespace EvteTo.VimAutomation.PCloud.Views
{
    public class PCloudClient
    {
        #region Fields

        /// <summary>
        /// Response headers that carry the session token after login; the subscription name is also
        /// the request header that sends the token back.
        /// </summary>
        internal const string AUTHORIZATION_HEADER_SUBSCRIPTION = "x-vchs-authorization";
        internal const string AUTHORIZATION_HEADER_ONDEMAND = "vchs-authorization";

        internal const string VLOUD_AIR_SUBSCRIPTION_API_VERSION = "5.6";
        internal const string VLOUD_AIR_ONDEMAND_API_VERSION = "5.7";

        /// <summary>
        /// Created lazily and shared by every RestTemplate this client builds, including those from
        /// repeated Connect calls.
        /// </summary>
        private PCloudXmlSerializableHttpMessageConverter _xmlSerializableHttpMessageConverter;
        #endregion

        #region Internal Properties

        /// <summary>
        /// These four are written only after a successful Connect, and ReConnect reads them.
        /// </summary>
        internal string UserName { get; set; }
        internal SecureString Password { get; set; }
        internal string ServerUrl { get; set; }
        internal bool OnDemand { get; set; }

        #endregion

        #region Public Properties

        public RestTemplate RestClient { get; private set; }
        public bool IsConnected { get; private set; }
        public string SessionKey { get; private set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Connect the object to the vCloud Director server.
        /// </summary>
        /// <param name="serverUrl">The vCloud Director server URL.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        public void Connect(string serverUrl, string username, string password)
        {
            Connect(serverUrl, username, password, false);
        }

        /// <summary>
        /// Reconnect the object to the vCloud Director server with the same credential and options.
        /// </summary>
        public void ReConnect()
        {
            // ReConnect reuses the stored credentials, which are set only after a successful
            // Connect and stay after a failed one.
            if (Password == null)
            {
                throw new PCloudException(Strings.Views_PCloudClient_ReConnect_NotConnected);
            }
            // The stored password is turned back into a plain string for Connect, which stores it
            // as a SecureString again if the login succeeds.
            Connect(ServerUrl, UserName, Password.ConvertSecureStringToString(), OnDemand);
        }

        /// <summary>
        /// Disconnect from the vCloud Director server.
        /// </summary>
        public void Disconnect()
        {
            // Only IsConnected is cleared; RestClient and SessionKey keep their values. The delete
            // goes to the subscription session path in both modes.
            if (IsConnected)
            {
                RestClient.Delete("api/vchs/session");
                IsConnected = false;
            }
        }

        /// <summary>
        /// Connect to the vCloud Director server. 
        /// </summary>
        /// <param name="serverUrl">The vCloud Director server URL.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="onDemand">True for On-Demand, False for Subscription</param>
        public void Connect(string serverUrl, string username, string password, bool onDemand)
        {
            // A new template replaces the old one on every call, so the token interceptor from an
            // earlier session is dropped.
            RestClient = CreateRestTemplate(serverUrl, onDemand);
            string resource;
            string authorizationHeader;
            
            if (onDemand)
            {
                resource = "api/iam/login";
                authorizationHeader = AUTHORIZATION_HEADER_ONDEMAND;
            }
            else
            {
                resource = "api/vchs/sessions";
                authorizationHeader = AUTHORIZATION_HEADER_SUBSCRIPTION;
            }

            string base64Credentials = GetBase64Credentials(username, password);

            Spring.Http.HttpEntity headers = new Spring.Http.HttpEntity();
            // The Basic header goes only on this login request; later requests are authenticated
            // by the interceptor added after success.
            headers.Headers.Add("Authorization", "Basic " + base64Credentials);

            HttpResponseMessage response;
            try { 
                response  = RestClient.PostForMessage(resource, headers);
            } 
            catch (Exception e)
            {
                // On a transport or HTTP failure, stored credentials and SessionKey from an
                // earlier success stay as they were.
                RestClient = null; //Remove the useless rest client.
                IsConnected = false;
                // A 404 from a host containing that domain gets an extra hint appended to the
                // message, with the original exception kept as inner.
                if (serverUrl.Contains("vca.evteto.com") && e.Message.Contains("404")) {
                    var customException = new PCloudException(e.Message+Strings.Views_PCloudClient_Connect_VCASwitchMayBeMissing, e);
                    throw customException;
                }
                throw;
            }

            // Only 201 Created counts as a login; any other status, 200 OK included, clears the
            // connection and throws.
            if (response.StatusCode == HttpStatusCode.Created)
            {
                // Read from the header for the chosen mode; if the header is absent, SessionKey
                // becomes null and is still sent.
                SessionKey = response.Headers[authorizationHeader];
                
                if(onDemand) { 
                    // On-demand sends the token as a Bearer Authorization value; subscription
                    // echoes it raw in x-vchs-authorization.
                    RestClient.RequestInterceptors.Add(new AuthenticationRequestFactoryInterceptor("Authorization", "Bearer " + SessionKey));
                }
                else { 
                    RestClient.RequestInterceptors.Add(new AuthenticationRequestFactoryInterceptor(AUTHORIZATION_HEADER_SUBSCRIPTION, SessionKey));
                }
                IsConnected = true;
                UserName = username;
                Password = password.ConvertStringToSecureString();
                ServerUrl = serverUrl;
                OnDemand = onDemand;
            }
            else
            {
                RestClient = null;
                SessionKey = null;
                IsConnected = false;

                throw new PCloudException(string.Format(Strings.Views_PCloudClient_Connect_ConnectionFailed, (HttpStatusCode)response.StatusCode, response.StatusDescription));
            }
        }

        /// <summary>
        /// Keep the session alive by getting the session information
        /// </summary>
        public void KeepSessionAlive()
        {
            // Uses the subscription session path; any status other than 200 OK becomes a
            // PCloudException.
            var response = RestClient.GetForMessage<SessionType>("api/vchs/session");
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new PCloudException(string.Format(Strings.Views_PCloudClient_Connect_ConnectionFailed, (HttpStatusCode)response.StatusCode, response.StatusDescription));
            }
        }

        internal static string GetBase64Credentials(string username, string password)
        {
            // User "u" with password "p" gives "u:p", whose UTF-8 bytes encode to "dTpw".
            string credentials = string.Format("{0}:{1}", username, password);
            string auth = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
            return auth;
        }

        #endregion

        private RestTemplate CreateRestTemplate(string serverUri, bool onDemand)
        {
            var client = new RestTemplate(serverUri);
            var httpRequestFactory = new CustomWebClientHttpRequestFactory();
            // Redirects are followed by the underlying web client; the interceptor added below
            // also receives the template itself.
            httpRequestFactory.AllowAutoRedirect = true; //Allow the AutoRedirect at default
            client.RequestFactory = new ConfiguredHttpRequestFactory(httpRequestFactory);
            
            if (onDemand)
            {
                // Each request declares the API version for the mode: 5.7 for on-demand, 5.6 for
                // subscription.
                client.RequestInterceptors.Add(new RequestInterceptor(VLOUD_AIR_ONDEMAND_API_VERSION));
            }
            else
            {
                client.RequestInterceptors.Add(new RequestInterceptor(VLOUD_AIR_SUBSCRIPTION_API_VERSION));
            }

            client.MessageConverters.Add(XmlSerializableHttpMessageConverter);
            client.RequestInterceptors.Add(new RedirectionHandlerRequestSyncInterceptor(client));

            return client;
        }

        internal PCloudXmlSerializableHttpMessageConverter XmlSerializableHttpMessageConverter
        {
            get
            {
                if (_xmlSerializableHttpMessageConverter == null)
                {
                    _xmlSerializableHttpMessageConverter = new PCloudXmlSerializableHttpMessageConverter();
                }

                return _xmlSerializableHttpMessageConverter;
            }
        }

        /// <summary>
        /// Runs before each request the template sends, forcing the versioned XML Accept header.
        /// </summary>
        private class RequestInterceptor : IClientHttpRequestBeforeInterceptor
        {
            #region Fields

            private readonly string _apiVersion;

            #endregion

            #region Constructors

            public RequestInterceptor(string apiVersion)
            {
                _apiVersion = apiVersion;
            }

            #endregion

            #region Methods
      
            public void BeforeExecute(IClientHttpRequestContext request)
            {
                // Any Accept header set by the caller is removed and replaced, so every request
                // through this template asks for application/xml with the version parameter.
                request.Headers.Remove("Accept");
                request.Headers.Accept = new[]
                {
                    new MediaType("application", "xml",
                        new Dictionary<String, String>
                        {
                            {"version", _apiVersion}
                        })
                };
            }
            #endregion
        }

        public IEnumerable<Service> GetPCloudServices()
        {
            // Runs when enumeration starts, and every new enumeration sends the request again.
            ServiceListType serviceList = RestClient.GetForObject<ServiceListType>("api/vchs/services");

            // Nothing is yielded when HasValue is false for the list.
            if (serviceList.Service.HasValue())
            {
                foreach (var service in serviceList.Service)
                {
                    yield return new Service(service, this);
                }
            }
        }

        public IEnumerable<Datacenter> GetDatacenters(IEnumerable<Service> services)
        {
            if (services.HasValue())
            {
                foreach (var service in services)
                {
                    // One GET per service href; the datacenters are then built from the returned
                    // references without further requests.
                    var computeType = RestClient.GetForObject<ComputeType>(service.Href);
                    foreach (var vdc in computeType.VdcRef)
                    {
                        yield return new Datacenter(vdc, this);
                    }
                }
            }
        }

        public IEnumerable<Instance> GetComputeInstaces()
        {
           // Both lists are fetched before filtering; if HasValue is false for either one, nothing
           // is yielded.
           var instancesListType = RestClient.GetForObject<InstanceListType>("api/sc/instances");
           var planListType = RestClient.GetForObject<PlanListType>("api/sc/plans");
           if (planListType.plans.HasValue() && instancesListType.instances.HasValue())
           {
              foreach (InstanceType instance in instancesListType.instances)
              {
                 // Linear search for the plan whose id matches; instances with no matching plan,
                 // or whose plan is for another service, are skipped.
                 PlanType plan = Array.Find(planListType.plans, delegate(PlanType planTypeObject) { return planTypeObject.id == instance.planId; });
                 if (plan != null && plan.serviceName == "com.evteto.vchs.compute")
                 {
                    yield return new Instance(instance, this);
                 }
              }
           }
        }

        public IEnumerable<ServiceGroup> GetServiceGroups()
        {
            // Each ServiceGroup is built from the schema object alone and gets no reference to
            // this client.
            var ServiceGroupsListType = RestClient.GetForObject<ServiceGroupsType>("api/billing/service-groups");
            foreach (var serviceGroup in ServiceGroupsListType.ServiceGroupList)
            {
                yield return new ServiceGroup(serviceGroup);
            }
        }
    }  
}
