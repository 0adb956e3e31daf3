using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// A Load Balancer persistence type configuration.
    /// </summary>
    ///
    /// <remarks>
    /// Session Persistence ensures that all packets from one TCP session
    /// are directed to the same host, required when packets are encrypted.
    /// There are 3 ways to configure persistence including HTTP cookies,
    /// SSL session ids, and source IP addresses.
    /// </remarks>
    ///
    public class LBPersistence : VCloudExtensible
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LBPersistence(LBPersistenceType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class handles the extension data, and this call copies the persistence
            // fields.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LBPersistenceType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LBPersistenceType persistence = (LBPersistenceType)schemaObjectData;
            // All three values are copied as plain strings, so a missing element becomes null and
            // an old value never survives a reload.
            _method = persistence.Method;
            _cookieName = persistence.CookieName;
            _cookieMode = persistence.CookieMode;
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public LBPersistence()
        {
        }

        private string _method;

        /// <summary>
        /// Gets or sets the method
        /// </summary>
        /// <remarks>
        /// Persistence method type to use on the load balancer. Can be one of the following.
        /// 
        /// COOKIE will use the cookie of the HTTP/HTTPS data to route TCP packets to the same host
        /// SSLSESSIONID is used for SSL type TCP packets (usually HTTPS) routed to the same host.
        /// SOURCEIP is used to route TCP packets from the same source IP to the same host
        /// MSRDP routes sessions using the Microsoft Remote Desktop protocol?
        /// </remarks>
        public string Method
        {
            get
            {
                return _method;
            }
            set
            {
                _method = value;
            }
        }

        private string _cookieName;

        /// <summary>
        /// Gets or sets the cookieName
        /// </summary>
        /// <remarks>
        /// Only used for COOKIE persistence defining what cookie in the HTTP/HTTPS
        /// payload to use for persistence.
        /// </remarks>
        public string CookieName
        {
            get
            {
                return _cookieName;
            }
            set
            {
                _cookieName = value;
            }
        }

        private string _cookieMode;

        /// <summary>
        /// Gets or sets the cookieMode.
        /// </summary>
        /// <remarks>
        /// Only used for COOKIE persistence, this defines where the persistence
        /// cookie is inserted into the HTTP/HTTPS payload.
        /// </remarks>
        /// 
        public string CookieMode
        {
            get
            {
                return _cookieMode;
            }
            set
            {
                _cookieMode = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            LBPersistenceType schemaObject = new LBPersistenceType
            {
            }
            ;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; ++i)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            // Method and the cookie settings are sent whatever the method is, so any cookie values
            // left set stay in the XML even when the method is not COOKIE.
            schemaObject.Method = Method;
            schemaObject.CookieName = CookieName;
            schemaObject.CookieMode = CookieMode;
            return schemaObject;
        }
    }
}
