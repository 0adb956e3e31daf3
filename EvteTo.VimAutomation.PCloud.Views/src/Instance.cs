/*
 * Represents a compute instance that GetComputeInstaces built from an InstanceType it had already
 * fetched. Instance copies the schema fields and has no href, so it cannot be refreshed.
 * GetVCDSession parses the JSON text held in InstanceAttributes to get an organization name and a
 * session URI. It logs in there with Basic credentials built from the client's stored user name,
 * the organization and the password. On success it returns the base URL and the
 * x-vcloud-authorization token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvteTo.VimAutomation.PCloud.Schema;
using System.IO;
using Spring.Rest.Client;
using System.Net;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Util10;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using EvteTo.VimAutomation.PCloud.Views.Resources;
using Spring.Http;
namespace EvteTo.VimAutomation.PCloud.Views
{
    public sealed class Instance : PCloudViewBase
    {
        #region Fields

        private readonly PCloudClient _client;

        #endregion

        #region Properties

        public string Name { get; private set; }
        public string PlanId { get; private set; }
        public string ApiURL { get; private set; }
        public string DashBoardUrl { get; private set; }
        public string Description { get; private set; }
        public string Id { get; private set; }
        public string InstanceAttributes { get; private set; }
        public string InstanceVersion { get; private set; }
        public string Region { get; private set; }
        public string ServiceGroupId { get; private set; }

        #endregion

        /// <summary>
        /// The parameterless base constructor is used, so Href stays null for instances.
        /// </summary>
        internal Instance(InstanceType instance, PCloudClient client)
        {
            _client = client;

            PopulateFromSchemaObject(instance);
        }

        /// <summary>
        /// Gets VCD session details from instance type object.
        /// </summary>
        /// <returns>Instance of type VCDSessionDetails which contains URI and session Information.</returns>
        public VCDSessionDetails GetVCDSession()
        {
            VCDSessionDetails vcdSessionDetails = null;
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(InstanceAttributeType));
            // InstanceAttributes must be JSON with orgName and sessionUri keys; a key missing from
            // the JSON leaves its field null.
            InstanceAttributeType instanceAttr = (InstanceAttributeType)ds.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(InstanceAttributes)));

            // A separate RestTemplate rooted at the session URI is used instead of the client's
            // RestClient. The token and Accept interceptors added by Connect therefore do not
            // apply, and both headers are set by hand here.
            RestTemplate sessionRestClient = new RestTemplate(instanceAttr.sessionUri);
            sessionRestClient.RequestFactory = new ConfiguredHttpRequestFactory(new CustomWebClientHttpRequestFactory());
            // Uses the credentials stored by a successful Connect; user "u" in organization "o"
            // logs in as "u@o".
            string base64Auth = PCloudClient.GetBase64Credentials(_client.UserName + "@" + instanceAttr.orgName, _client.Password.ConvertSecureStringToString());
            var headers = new Spring.Http.HttpEntity();
            headers.Headers.Accept = new[] { new MediaType("application", "*+xml", new Dictionary<string, string> { { "version", "5.6" } }) };
            headers.Headers.Add("Authorization", "Basic " + base64Auth);
            // The empty relative path posts to the session URI itself.
            HttpResponseMessage response = sessionRestClient.PostForMessage("", headers);
            // Any status other than 200 OK makes the method return null.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var authToken = response.Headers["x-vcloud-authorization"];
                var uri = instanceAttr.sessionUri;
                // Cuts from the last "/api/session" onward, so a URI ending in
                // "/cloud/api/session" becomes one ending in "/cloud". If that text is absent,
                // LastIndexOf gives -1 and Substring throws ArgumentOutOfRangeException.
                uri = uri.Substring(0, uri.LastIndexOf("/api/session"));
                vcdSessionDetails = new VCDSessionDetails(uri, authToken);
            }
            return vcdSessionDetails;
        }

        private void PopulateFromSchemaObject(InstanceType schemaObject)
        {
            this.Id = schemaObject.id;
            this.Name = schemaObject.name;
            this.PlanId = schemaObject.planId;
            this.ApiURL = schemaObject.apiUrl;
            this.DashBoardUrl = schemaObject.dashboardUrl;
            this.Description = schemaObject.description;
            this.InstanceAttributes = schemaObject.instanceAttributes;
            this.InstanceVersion = schemaObject.instanceVersion;
            this.Region = schemaObject.region;
            this.ServiceGroupId = schemaObject.serviceGroupId;
        }


        /// <summary>
        /// Data contract whose member names match the JSON keys in InstanceAttributes.
        /// </summary>
        [DataContract]
        private class InstanceAttributeType
        {
            [DataMember(Name = "orgName")]
            public string orgName;
            [DataMember(Name = "sessionUri")]
            public string sessionUri;
            [DataMember(Name = "apiVersionUri")]
            public string apiVersionUri;
        }


        /// <summary>
        /// With no href there is nothing to refetch, so a refresh is refused.
        /// </summary>
        public override void UpdateViewData()
        {
            throw new InvalidOperationException(Strings.OperationNotSupported);
        }

    }
}
