/*
 * Represents one link that belongs to an administration extension service, holding its target
 * href, MIME type, relation, resource type and resource id as plain strings.
 * PopulateFromSchemaObject fills the fields from a schema object, either at construction or when
 * UpdateViewData reads the link again from the server. GetSchemaObject builds a new schema object
 * from the current values. Delete removes the link at its Href, and REST failures are rethrown
 * through ExceptionUtil.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using SchemaConvertableType = EvteTo.VimAutomation.Cloud.Schema.AdminServiceLinkType;

    /// <summary>
    /// Encapsulates an Administration Extension API ServiceLink.
    /// Contains a reference to the  cloud API client,, so the properties can be updated
    /// on demand
    /// </summary>
    public class AdminServiceLink : IdentifiableResource
    {
        #region Data members

        /// <summary>
        /// Distinct from the inherited Href; GetSchemaObject writes the two values to separate
        /// members.
        /// </summary>
        private string _linkHref;
        private string _mimeType;
        private string _rel;
        private string _resourceType;
        private string _resourceId;

        #endregion

        #region Constructors

        internal AdminServiceLink(SchemaConvertableType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Takes the base class values first, then overwrites every string field, with null where
        /// the schema object has none, and calls AfterUpdateFromServer last.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            SchemaConvertableType entity = (SchemaConvertableType)schemaObjectData;

            _linkHref = entity.LinkHref;
            _mimeType = entity.MimeType;
            _rel = entity.Rel;
            _resourceType = entity.ResourceType;
            _resourceId = entity.ResourceId;
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Constructor that wraps an HREF object.
        /// Used to to retrieve the corresponding object data from the server.
        /// </summary>
        /// <param cmdlet="href">The resource href. (Location URL of this resource).</param>
        /// <param cmdlet="client">Client object that refers to the  API client.</param>
        public AdminServiceLink(string href, CloudClient client) :
            base(href, client)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdminServiceLink()
        {
        }

        #endregion Constructors

        #region Properties

        public string LinkHref
        {
            get { return _linkHref; }
            set { _linkHref = value; }
        }

        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        public string Rel
        {
            get { return _rel; }
            set { _rel = value; }
        }

        public string ResourceType
        {
            get { return _resourceType; }
            set { _resourceType = value; }
        }

        public string ResourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }

        #endregion
                              
        #region SchemaConvertable methods
        /// <summary>
        /// Only id, type, operation key and href are copied from the inherited values. Unlike
        /// AdminService, no name, description or tasks are set here.
        /// </summary>
        internal override object GetSchemaObject()
        {
            // The updated AdminServiceLink object to be sent to the server.
            SchemaConvertableType adminServiceLink = new SchemaConvertableType();
            
            adminServiceLink.id = Id;
            adminServiceLink.type = Type;
            adminServiceLink.operationKey = OperationKey;
            adminServiceLink.href = Href;
            adminServiceLink.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            // Extensions and links are converted element by element into new arrays; null arrays
            // stay null.
            if (VCloudExtension != null)
            {
                adminServiceLink.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++)
                {
                    adminServiceLink.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }

            if (Link != null)
            {
                adminServiceLink.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++)
                {
                    adminServiceLink.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }

            adminServiceLink.LinkHref = LinkHref;
            adminServiceLink.MimeType = MimeType;
            adminServiceLink.Rel = Rel;
            adminServiceLink.ResourceType = ResourceType;
            adminServiceLink.ResourceId = ResourceId;
            return adminServiceLink;
        }
        #endregion // SchemaConvertable methods

        /// <summary>
        /// Updates the AdminServiceLink object data from the server.
        /// </summary>
        public override void UpdateViewData()
        {
            SchemaConvertableType entity;
            try
            {
                // Re-reads the link from GetHref and repopulates this instance only if the GET
                // succeeds.
                entity = Client.RestClient.GetForObject<SchemaConvertableType>(GetHref());
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            PopulateFromSchemaObject(entity,Client);
        }

        /// <summary>
        /// Delete AdminServiceLink
        /// </summary>
        public void Delete()
        {
            try
            {
                // HTTP DELETE on the link's own Href, not on LinkHref.
                Client.RestClient.Delete(Href);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }
    }
}
