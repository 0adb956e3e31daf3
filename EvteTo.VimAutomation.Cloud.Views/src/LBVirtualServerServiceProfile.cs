using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents the external-side service definitions for a load balancer virtual server.
    /// </summary>
    ///
    /// <remarks>
    /// Provides the external port (TCP/UDP) for the virtual server
    /// and ensures any incoming packets to these IP:ports are forwarded to
    /// the load balancer pool members accordingly.
    /// </remarks>
    ///
    public class LBVirtualServerServiceProfile : VCloudExtensible
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LBVirtualServerServiceProfile(LBVirtualServerServiceProfileType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class handles the extension data, and this call copies the profile fields
            // and persistence.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LBVirtualServerServiceProfileType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LBVirtualServerServiceProfileType serviceProfile = (LBVirtualServerServiceProfileType)schemaObjectData;
            //validations to ensure these fields are actually defined.
            if (serviceProfile.IsEnabledSpecified)
            {
                _isEnabled = serviceProfile.IsEnabled;
            }
            _protocol = serviceProfile.Protocol;
            _port = serviceProfile.Port;
            // Persistence is always reassigned, with no null check here, so whatever the converter
            // returns for a missing element replaces the old value.
            _persistence = SchemaConvertable.ConvertFromSchemaObject<LBPersistence>(serviceProfile.Persistence, client);
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public LBVirtualServerServiceProfile()
        {
        }

        private Nullable<bool> _isEnabled;

        /// <summary>
        /// Gets or sets the isEnabled
        /// </summary>
        /// <remarks>
        /// Whether or not to enable this service on the virtual server.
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
        /// Gets or sets the protocol
        /// </summary>
        /// <remarks>
        /// Which protocol can this service use. The vCloud Director API
        /// can support TCP, UDP and HTTP/HTTPS.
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

        private string _port;

        /// <summary>
        /// Gets or sets the Port.
        /// </summary>
        /// <remarks>
        /// The external port the load balancer egress router is listening to on
        /// behalf of the virtual server. This port will be forwarded to port
        /// on the service.
        /// </remarks>
        /// 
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

        private LBPersistence _persistence;
        /// <summary>
        /// Gets or sets the persistence
        /// </summary>
        /// <remarks>
        /// Allows an easy configurable way to configure service
        /// state stickiness to a specific host. This defines the
        /// type of persistence required for the service work along
        /// the health checks.
        /// </remarks> 
        public LBPersistence Persistence
        {
            get
            {
                return _persistence;
            }
            set
            {
                _persistence = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            LBVirtualServerServiceProfileType schemaObject = new LBVirtualServerServiceProfileType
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

                schemaObject.IsEnabledSpecified = true;

            }
            schemaObject.Protocol = Protocol;
            schemaObject.Port = Port;
            // A null Persistence writes no element, so the server decides what persistence applies
            // in that case.
            if (Persistence != null)
            {
                schemaObject.Persistence = (LBPersistenceType)Persistence.GetSchemaObject();
            }
            return schemaObject;
        }
    }
}
