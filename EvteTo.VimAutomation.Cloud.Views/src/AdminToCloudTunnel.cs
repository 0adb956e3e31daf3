/*
 * Extends the to-cloud tunnel view with a destination IP address and port. Populating runs the
 * ToCloudTunnel step first, which fills the traffic type and destination id, and then sets the two
 * fields here. GetSchemaObject builds an AdminToCloudTunnelType by copying every inherited value
 * itself, rather than by calling the base method.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using SchemaConvertableType = EvteTo.VimAutomation.Cloud.Schema.AdminToCloudTunnelType;

    /// <summary>
    /// Encapsulates an Administration Extension API AdminToCloudTunnel.
    /// </summary>
    public class AdminToCloudTunnel : ToCloudTunnel
    {
        #region Data members

        private string _destinationIpAddress;
        /// <summary>
        /// Not nullable, so it is copied on every populate and always written back; there is no
        /// Specified flag to leave it out.
        /// </summary>
        private int _destinationPort;

        #endregion

        #region Constructors

        /// <summary>
        /// The base constructor's own PopulateFromSchemaObject call dispatches to the override
        /// below, because the method is virtual. Construction therefore fills the fields twice from
        /// the same schema object.
        /// </summary>
        internal AdminToCloudTunnel(SchemaConvertableType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base step sets the traffic type and destination id and already calls
            // AfterUpdateFromServer once, before the destination IP and port are set. The call at
            // the end runs it a second time, with every field filled.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            SchemaConvertableType entity = (SchemaConvertableType)schemaObjectData;

            _destinationIpAddress = entity.DestinationIpAddress;
            _destinationPort = entity.DestinationPort;
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Constructor that wraps an HREF object.
        /// Used to to retrieve the corresponding object data from the server.
        /// </summary>
        /// <param cmdlet="href">The resource href. (Location URL of this resource).</param>
        /// <param cmdlet="client">Client object that refers to the  API client.</param>
        public AdminToCloudTunnel(string href, CloudClient client) :
            base(href, client)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdminToCloudTunnel()
        {
        }

        #endregion Constructors

        #region Properties

        public string DestinationIpAddress
        {
            get { return _destinationIpAddress; }
            set { _destinationIpAddress = value; }
        }

        public int DestinationPort
        {
            get { return _destinationPort; }
            set { _destinationPort = value; }
        }

        #endregion
                              
        #region SchemaConvertable methods
        /// <summary>
        /// Returns the derived schema type. Because the base method is not called, a field added to
        /// ToCloudTunnel's GetSchemaObject must also be added here.
        /// </summary>
        internal override object GetSchemaObject()
        {
            // The updated AdminToCloudTunnel object to be sent to the server.
            SchemaConvertableType adminToCloudTunnel = new SchemaConvertableType();
            
            adminToCloudTunnel.id = Id;
            adminToCloudTunnel.name = Name;
            adminToCloudTunnel.type = Type;
            adminToCloudTunnel.operationKey = OperationKey;
            adminToCloudTunnel.href = Href;
            adminToCloudTunnel.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                adminToCloudTunnel.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++)
                {
                    adminToCloudTunnel.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }

            if (Link != null)
            {
                adminToCloudTunnel.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++)
                {
                    adminToCloudTunnel.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }

            adminToCloudTunnel.Description = Description;
            if (Tasks != null)
            {
                adminToCloudTunnel.Tasks = (TasksInProgressType)Tasks.GetSchemaObject();
            }

            // Base tunnel values go first, then the destination values; DestinationPort is sent
            // even when it is zero.
            adminToCloudTunnel.TrafficType = TrafficType;
            adminToCloudTunnel.DestinationId = DestinationId;
            adminToCloudTunnel.DestinationIpAddress = DestinationIpAddress;
            adminToCloudTunnel.DestinationPort = DestinationPort;
            return adminToCloudTunnel;
        }
        #endregion // SchemaConvertable methods
    }
}
