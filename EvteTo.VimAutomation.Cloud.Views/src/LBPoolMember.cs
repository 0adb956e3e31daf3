using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// By grouping members together into load balancer pools you can control
    /// the per member ratio of load balancing and setup per member port monitoring.
    /// </summary>
    /// <remarks>
    /// Represents a group of hosts on which you can run a set of ports
    /// (e.g. 80, 443, 8080) to direct HTTP/HTTPS traffic for your service.
    /// IP addresses need to be the direct, private addresses of the VMs
    /// that are running your instance of the service.
    /// </remarks>
    public class LBPoolMember : VCloudExtensible
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LBPoolMember(LBPoolMemberType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class handles the extension data, and this call copies the address, weight
            // and ports.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LBPoolMemberType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LBPoolMemberType member = (LBPoolMemberType)schemaObjectData;
            // IpAddress and Weight are copied as strings without validation, so the 1 to 256
            // weight range is not enforced on the client.
            _ipAddress = member.IpAddress;
            _weight = member.Weight;
            // When ServicePort is missing, the old array is kept, so a reload does not clear ports
            // that were set earlier.
            if (member.ServicePort != null)
            {
                _servicePort = new LBPoolServicePort[member.ServicePort.Length];
                for (int i = 0; i < member.ServicePort.Length; i++)
                {
                    // Each port is converted in turn, and each one also converts its own health
                    // checks, so the whole subtree is rebuilt here.
                    _servicePort[i] = SchemaConvertable.ConvertFromSchemaObject<LBPoolServicePort>(member.ServicePort[i], client);
                }
            }
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Default constructor.
        ///</summary>
        public LBPoolMember()
        {
        }

        private string _ipAddress;

        /// <summary>
        /// The load balancer pool member IP address.
        /// </summary>
        /// <remarks>
        /// This is the IP address that is not NAT-d and generally is the IP
        /// address for the VM created by the organization can be accessed.
        /// </remarks> 
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        private string _weight;

        /// <summary>
        /// Gets or sets the weight
        /// </summary>
        /// <remarks>
        /// The ratio that controls server affinity between this load balancer pool
        /// member and others in or outside this pool. weight must be between 1‐256 and defaults to 1.
        /// </remarks> 
        public string Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        private LBPoolServicePort[] _servicePort;

        /// <summary>
        /// Gets or sets the servicePort
        /// </summary>
        /// <remarks>
        /// Represents a single server in a load balancer pool.
        /// </remarks> 
        public LBPoolServicePort[] ServicePort
        {
            get
            {
                return _servicePort;
            }
            set
            {
                _servicePort = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            LBPoolMemberType schemaObject = new LBPoolMemberType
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
            schemaObject.IpAddress = IpAddress;
            schemaObject.Weight = Weight;
            // A null ServicePort writes no element, while an empty array writes an empty one, and
            // the server may treat the two differently.
            if (ServicePort != null)
            {
                schemaObject.ServicePort = new LBPoolServicePortType[ServicePort.Length];
                for (int i = 0; i < ServicePort.Length; ++i)
                {
                    schemaObject.ServicePort[i] = (LBPoolServicePortType)ServicePort[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
    }
}
