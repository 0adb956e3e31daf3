/*
 * Represents a tunnel to the cloud as an entity with a traffic type and a destination id, and
 * converts it between its schema object and its view properties. PopulateFromSchemaObject reads
 * the two strings after the entity base has taken its share of the schema object. GetSchemaObject
 * writes the entity values and the two strings into a new ToCloudTunnelType. AdminToCloudTunnel
 * builds on this class and relies on this populate step.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using SchemaConvertableType = EvteTo.VimAutomation.Cloud.Schema.ToCloudTunnelType;

    /// <summary>
    /// Encapsulates an Administration Extension API ToCloudTunnel.
    /// </summary>
    public class ToCloudTunnel : Entity
    {
        #region Data members

        private string _trafficType;
        private string _destinationId;

        #endregion

        #region Constructors

        /// <summary>
        /// The PopulateFromSchemaObject call here is virtual. For a subclass it runs the subclass
        /// override, which in turn calls back into the version below.
        /// </summary>
        internal ToCloudTunnel(SchemaConvertableType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Both fields are overwritten on every call, with null if the schema object has none, and
        /// AfterUpdateFromServer runs once they are set.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            SchemaConvertableType entity = (SchemaConvertableType)schemaObjectData;

            _trafficType = entity.TrafficType;
            _destinationId = entity.DestinationId;
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Constructor that wraps an HREF object.
        /// Used to to retrieve the corresponding object data from the server.
        /// </summary>
        /// <param cmdlet="href">The resource href. (Location URL of this resource).</param>
        /// <param cmdlet="client">Client object that refers to the  API client.</param>
        public ToCloudTunnel(string href, CloudClient client) :
            base(href, client)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ToCloudTunnel()
        {
        }

        #endregion Constructors

        #region Properties

        public string TrafficType
        {
            get { return _trafficType; }
            set { _trafficType = value; }
        }

        public string DestinationId
        {
            get { return _destinationId; }
            set { _destinationId = value; }
        }

        #endregion
                              
        #region SchemaConvertable methods
        /// <summary>
        /// Builds a new schema object field by field. Nested extensions, links and tasks are
        /// converted only when present, so null ones stay null in the result.
        /// </summary>
        internal override object GetSchemaObject()
        {
            // The updated ToCloudTunnel object to be sent to the server.
            SchemaConvertableType toCloudTunnel = new SchemaConvertableType();
            
            toCloudTunnel.id = Id;
            toCloudTunnel.name = Name;
            toCloudTunnel.type = Type;
            toCloudTunnel.operationKey = OperationKey;
            toCloudTunnel.href = Href;
            toCloudTunnel.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                toCloudTunnel.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++)
                {
                    toCloudTunnel.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }

            if (Link != null)
            {
                toCloudTunnel.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++)
                {
                    toCloudTunnel.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }

            toCloudTunnel.Description = Description;
            if (Tasks != null)
            {
                toCloudTunnel.Tasks = (TasksInProgressType)Tasks.GetSchemaObject();
            }

            // The two tunnel strings are copied as they are, null included.
            toCloudTunnel.TrafficType = TrafficType;
            toCloudTunnel.DestinationId = DestinationId;
            return toCloudTunnel;
        }
        #endregion // SchemaConvertable methods

    }
}
