using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents the destination rule for forwarding incoming requests to
    /// load balancer pool member.
    /// </summary>
    /// <remarks>
    /// This object allows for translating between port TCP/UDP ports. It also supports
    /// indicating the health check method for the member.
    /// </remarks>
    public class LBPoolServicePort : VCloudExtensible
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LBPoolServicePort(LBPoolServicePortType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class handles the extension data, and this call copies the port, protocol
            // and health check settings.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LBPoolServicePortType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LBPoolServicePortType servicePort = (LBPoolServicePortType)schemaObjectData;
            //validations to ensure these fields are actually defined.
            if (servicePort.IsEnabledSpecified)
            {
                _isEnabled = servicePort.IsEnabled;
            }
            _protocol = servicePort.Protocol;
            _algorithm = servicePort.Algorithm;
            _port = servicePort.Port;
            _healthCheckPort = servicePort.HealthCheckPort;
            // When HealthCheck is missing, the earlier array is kept, just as ServicePort is kept
            // on the member.
            if (servicePort.HealthCheck != null)
            {
                _healthCheck = new LBPoolHealthCheck[servicePort.HealthCheck.Length];
                for (int i = 0; i < servicePort.HealthCheck.Length; i++)
                {
                    _healthCheck[i] = SchemaConvertable.ConvertFromSchemaObject<LBPoolHealthCheck>(servicePort.HealthCheck[i], client);
                }
            }
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public LBPoolServicePort()
        {
        }

        private Nullable<bool> _isEnabled;
        /// <summary>
        /// Gets or sets the isEnabled
        /// </summary>
        /// <remarks>
        /// Whether or not to enable this service on the pool member.
        /// </remarks>
        public Nullable<bool> IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
            }
        }

        private string _protocol;

        /// <summary>
        /// Gets or sets the Protocol
        /// </summary>
        /// <remarks>
        /// Which transport layer can this service use, this can be TCP or UDP.
        /// </remarks>
        public string Protocol
        {
            get
            {
                return _protocol;
            }
            set
            {
                _protocol = value;
            }
        }

        private string _algorithm;

        /// <summary>
        /// Gets or sets the Algorithm
        /// </summary>
        /// <remarks>
        /// The ratio of load balancing strategy that will be provided to this service.
        /// </remarks>
        public string Algorithm
        {
            get
            {
                return _algorithm;
            }
            set
            {
                _algorithm = value;
            }
        }

        private string _port;

        /// <summary>
        /// Gets or sets the (src port) Port.
        /// </summary>
        /// <remarks>
        /// The source port the load balancer egress router is listening
        /// to on behalf of the virtual server, and will be forwarded to
        /// the port the backing VM is listening to.
        /// </remarks> 
        public string Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        private string _healthCheckPort;

        /// <summary>
        /// Gets or sets the HealthCheckPort.
        /// </summary>
        /// <remarks>
        /// The port the check will test. The load balancer controller will
        /// initiate a health check to a 'healthCheckPort' on the member rather
        /// than to the destination port. If your member has a different ip/port
        /// then your healthCheckPort should match the port the member host is
        /// listening on.
        /// </remarks>
        public string HealthCheckPort
        {
            get
            {
                return _healthCheckPort;
            }
            set
            {
                _healthCheckPort = value;
            }
        }

        private LBPoolHealthCheck[] _healthCheck;

        /// <summary>
        /// Gets or sets the healthCheck
        /// </summary>
        /// <remarks>
        /// The health checks used to test this service on the pool member.
        /// </remarks>
        public LBPoolHealthCheck[] HealthCheck
        {
            get
            {
                return _healthCheck;
            }
            set
            {
                _healthCheck = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            // IsEnabled starts unspecified, so a null IsEnabled is left out of the XML instead of
            // being sent as false.
            LBPoolServicePortType schemaObject = new LBPoolServicePortType
            {
                IsEnabled = default(Boolean)
                ,
                IsEnabledSpecified = false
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
            if (IsEnabled != null)
            {
                schemaObject.IsEnabled = (Boolean)IsEnabled;

                // Both assignments must stay together, or a true or false value set by the caller
                // is silently dropped.
                schemaObject.IsEnabledSpecified = true;

            }
            schemaObject.Protocol = Protocol;
            schemaObject.Algorithm = Algorithm;
            schemaObject.Port = Port;
            schemaObject.HealthCheckPort = HealthCheckPort;
            if (HealthCheck != null)
            {
                schemaObject.HealthCheck = new LBPoolHealthCheckType[HealthCheck.Length];
                for (int i = 0; i < HealthCheck.Length; ++i)
                {
                    // Each health check builds its own schema object, so the nested XML follows
                    // the current state of each check.
                    schemaObject.HealthCheck[i] = (LBPoolHealthCheckType)HealthCheck[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
    }
}
