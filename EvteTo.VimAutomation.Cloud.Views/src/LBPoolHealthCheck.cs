using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// The parameters needed to create a health check for a load balancer pool.
    /// </summary>
    ///
    /// <remarks>
    /// Load balancer health check are defined using protocols such as
    /// TCP, ICMP, HTTP and HTTPS. It also allows sending keywords to verify
    /// the existence of data on the web page if present.
    ///
    /// Health check verification ensures that packets are sent on a
    /// recurring interval (e.g. every 5 seconds), the HTTP or HTTPS
    /// request will wait for a response (to a specific URI), if after
    /// a few attempts (e.g. 3 times) the expected string is not present
    /// then the IP/port combination is marked defunct and the load
    /// balancer stops routing requests.
    /// </remarks>
    ///
    public class LBPoolHealthCheck : VCloudExtensible
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LBPoolHealthCheck(LBPoolHealthCheckType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class handles the extension data, and this call copies the health check
            // settings.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LBPoolHealthCheckType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LBPoolHealthCheckType poolHealthCheck = (LBPoolHealthCheckType)schemaObjectData;
            _mode = poolHealthCheck.Mode;
            _uri = poolHealthCheck.Uri;
            // The thresholds, interval and timeout are kept as the raw strings from the XML, so
            // they are never parsed or range-checked here, and a value such as "abc" round-trips
            // unchanged.
            _healthThreshold = poolHealthCheck.HealthThreshold;
            _unhealthThreshold = poolHealthCheck.UnhealthThreshold;
            // An interval of "5" with a timeout of "2" and an unhealthy threshold of "3" means a
            // member is dropped after about 15 seconds of failures, since each check repeats every
            // 5 seconds.
            _interval = poolHealthCheck.Interval;
            _timeout = poolHealthCheck.Timeout;
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public LBPoolHealthCheck()
        {
        }

        private string _mode;

        /// <summary>
        /// Gets or sets the mode
        /// </summary>
        /// <remarks>
        /// The communication protocol used to test the health of a member IP/port.
        /// e.g. TCP, HTTP, or HTTPS
        /// </remarks>
        public string Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        private string _uri;

        /// <summary>
        /// Gets or sets the Uri.
        /// </summary>
        /// <remarks>
        /// The URI used to verify the status for the member.
        /// This URI is keyword-checked, if the specified keyword is missing then the member is considered unhealthy.
        /// </remarks>
        /// 
        public string Uri
        {
            get
            {
                return _uri;
            }
            set
            {
                _uri = value;
            }
        }

        private string _healthThreshold;

        /// <summary>
        /// Gets or sets the healthThreshold.
        /// </summary>
        /// <remarks>
        /// The number of consecutive successful health-checks before a member is considered healthy.
        /// 
        /// Hint: you want this to be a somewhat higher number to make sure the member can come
        /// up correctly and is not just restarting, but probably not so high as
        /// to make initial start-up unbearably slow (so maybe 3-10).
        /// </remarks>
        /// 
        public string HealthThreshold
        {
            get
            {
                return _healthThreshold;
            }
            set
            {
                _healthThreshold = value;
            }
        }

        private string _unhealthThreshold;

        /// <summary>
        /// Gets or sets the unhealthThreshold.
        /// </summary>
        /// <remarks>
        /// The number of unsuccessful health-checks before the controller no longer
        /// marks that member as healthy.
        /// </remarks>
        /// 
        public string UnhealthThreshold
        {
            get
            {
                return _unhealthThreshold;
            }
            set
            {
                _unhealthThreshold = value;
            }
        }

        private string _interval;

        /// <summary>
        /// Gets or sets the interval
        /// </summary>
        /// <remarks>
        /// The interval, in seconds, to wait between each successive health check (e.g. 5)
        /// </remarks>
        ///
        public string Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
            }
        }

        private string _timeout;

        /// <summary>
        /// Gets or sets the timeout
        /// </summary>
        /// 
        /// <remarks>
        /// The time, in seconds, in which an individual health check
        /// must receive a response, before failing and being recorded against
        /// the unhealthThreshold (e.g. 2)
        /// </remarks>
        /// 
        public string Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            LBPoolHealthCheckType schemaObject = new LBPoolHealthCheckType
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
            // Every field is copied even when it is null, and a null string has no XML element, so
            // unset values reach the server as absent.
            schemaObject.Mode = Mode;
            schemaObject.Uri = Uri;
            schemaObject.HealthThreshold = HealthThreshold;
            schemaObject.UnhealthThreshold = UnhealthThreshold;
            schemaObject.Interval = Interval;
            schemaObject.Timeout = Timeout;
            return schemaObject;
        }
    }
}
