/*
 * Holds the array of service links and converts it both ways between the schema form and
 * AdminServiceLink views. It has no id, no href and no REST calls of its own. AdminService, for
 * example, builds it from its ServiceLinks schema member, and it is written back when the owner
 * builds its own schema object.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using SchemaConvertableType = EvteTo.VimAutomation.Cloud.Schema.AdminServiceLinksType;

    /// <summary>
    /// Encapsulates an Administration Extension API ServiceLinks.
    /// </summary>
    public class AdminServiceLinks : VCloudExtensible
    {
        #region Data members

        private AdminServiceLink[] _serviceLink;

        #endregion

        #region Constructors

        internal AdminServiceLinks(SchemaConvertableType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            SchemaConvertableType entity = (SchemaConvertableType)schemaObjectData;

            // A null link array leaves the field as it was, so after a refresh with no links the
            // previous array remains. Otherwise a new array of the same length replaces it, with
            // one view per schema link.
            if (entity.ServiceLink != null)
            {
                _serviceLink = new AdminServiceLink[entity.ServiceLink.Length];
                for (int i = 0; i < entity.ServiceLink.Length; i++)
                {
                    _serviceLink[i] = SchemaConvertable.ConvertFromSchemaObject<AdminServiceLink>(entity.ServiceLink[i], client) ;
                }
            }
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdminServiceLinks()
        {
        }

        #endregion Constructors

        #region Properties

        public AdminServiceLink[] ServiceLink
        {
            get { return _serviceLink; }
            set { _serviceLink = value; }
        }

        #endregion
                              
        #region SchemaConvertable methods
        /// <summary>
        /// Only the extra attributes, extensions and links are written; each link view produces its
        /// own schema object, in the same order.
        /// </summary>
        internal override object GetSchemaObject()
        {
            // The updated AdminServiceLinks object to be sent to the server.
            SchemaConvertableType adminServiceLinks = new SchemaConvertableType();
            
            adminServiceLinks.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                adminServiceLinks.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++)
                {
                    adminServiceLinks.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }

            if (ServiceLink != null)
            {
                adminServiceLinks.ServiceLink = new AdminServiceLinkType[ServiceLink.Length];
                for (int i = 0; i < ServiceLink.Length; i++)
                {
                    adminServiceLinks.ServiceLink[i] = (AdminServiceLinkType)ServiceLink[i].GetSchemaObject();
                }
            }
            return adminServiceLinks;
        }
        #endregion // SchemaConvertable methods
    }
}
