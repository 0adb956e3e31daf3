/*
 * Defines a SOAP header that serializes as a vcSessionCookie element with no namespace, carrying a
 * single string as its text.
 */
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace SpbmProxyService
{
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("vcSessionCookie", Namespace = "")]
    public class PbmSessionCookie : System.Web.Services.Protocols.SoapHeader
    {
        private string _sessionCookie;

        /// <summary>
        /// XmlText writes the value as the element's own inner text instead of as a nested child
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlText(typeof(string))]
        public string VcSessionCookie
        {
            get
            {
                return this._sessionCookie;
            }
            set
            {
                this._sessionCookie = value;
            }
        }

    }
}
