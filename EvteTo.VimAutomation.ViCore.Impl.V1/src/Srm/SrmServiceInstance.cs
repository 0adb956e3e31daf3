/*
 * A SOAP client for the SRM service instance, in the "urn:srm0" namespace, plus the XML types its
 * answers are read into. Each server call goes through SoapHttpClientProtocol.Invoke, with the
 * fixed service instance reference as its first argument; the overloads without that argument fill
 * it in. SrmClient.GetSrmServiceInstance makes a new proxy for each use, setting Url, Timeout and
 * a shared CookieContainer. That shared container is how the session cookie set at login reaches
 * later calls and SrmClient.SessionSecret.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
   using System.Diagnostics;
   using System.Xml.Serialization;

   /// <remarks>
   /// The service instance of the public SRM API (SOAP namespace "urn:srm0"): login, logout and
   /// the service content.
   /// </remarks>
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Web.Services.WebServiceBindingAttribute(Name="SrmBinding", Namespace="urn:srm0")]
   public class SrmServiceInstance : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The one reference every call is made on; all proxies share it, so it must not be
        /// changed.
        /// </summary>
        private static readonly SrmManagedObjectReference ServiceInstanceRef =
            new SrmManagedObjectReference { type = "SrmServiceInstance", Value = "SrmServiceInstance" };

        /// <summary>
        /// Wrapped literal style: the request element takes the method name and holds the arguments
        /// as child elements, in the order of the parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:srm0", ResponseNamespace="urn:srm0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SrmServiceInstanceContent RetrieveContent(SrmManagedObjectReference _this) {
            // Invoke finds the method by this name through its attributes, sends the request and
            // throws a SoapException when the server answers with a fault.
            object[] results = this.Invoke("RetrieveContent", new object[] {
                        _this});
            // With a wrapped response, the single returnval element is the first item of the
            // results.
            return ((SrmServiceInstanceContent)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:srm0", ResponseNamespace="urn:srm0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SrmLoginLocale(SrmManagedObjectReference _this, string username, string password, string locale) {
            // Nothing is returned; the session comes back as a cookie in the shared container.
            this.Invoke("SrmLoginLocale", new object[] {
                        _this,
                        username,
                        password,
                        locale});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:srm0", ResponseNamespace="urn:srm0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SrmLoginSites(SrmManagedObjectReference _this, string username, string password, string remoteUsername, string remotePassword, string locale) {
            // The local and remote credentials are sent together in one request, along with the
            // locale.
            this.Invoke("SrmLoginSites", new object[] {
                        _this,
                        username,
                        password,
                        remoteUsername,
                        remotePassword,
                        locale});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:srm0", ResponseNamespace="urn:srm0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SrmLogoutLocale(SrmManagedObjectReference _this) {
            this.Invoke("SrmLogoutLocale", new object[] {
                        _this});
        }

        /// <summary>
        /// The shorthand SrmClient.InitializeApiVersionForServerCalls calls to read the about
        /// information.
        /// </summary>
        public SrmServiceInstanceContent RetrieveContent() {
            return RetrieveContent(ServiceInstanceRef);
        }

        public void LoginLocale(string username, string password, string locale) {
            SrmLoginLocale(ServiceInstanceRef, username, password, locale);
        }

        public void SrmLoginSites(string username, string password, string remoteUsername, string remotePassword, string locale) {
            SrmLoginSites(ServiceInstanceRef, username, password, remoteUsername, remotePassword, locale);
        }

        public void LogoutLocale() {
            SrmLogoutLocale(ServiceInstanceRef);
        }
    }

    /// <summary>
    /// Serialized as the type attribute plus the reference value as element text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ManagedObjectReference", Namespace="urn:srm0")]
    public class SrmManagedObjectReference {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SrmServiceInstanceContent", Namespace="urn:srm0")]
    public class SrmServiceInstanceContent {

        /// <summary>
        /// Null when the answer has no about element; SrmClient then falls back to version 0.0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("about")]
        public SrmAboutInfo About { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SrmAboutInfo", Namespace="urn:srm0")]
    public class SrmAboutInfo {

        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("build")]
        public string Build { get; set; }

        /// <summary>
        /// SrmClient parses this and falls back to Version when it is null, so either may be
        /// missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("apiVersion")]
        public string ApiVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("instanceUuid")]
        public string InstanceUuid { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("productLineId")]
        public string ProductLineId { get; set; }
    }
}
