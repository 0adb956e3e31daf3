using System;
using System.Linq;

using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents the Resource type Org Associations.
    /// </summary>
    public class OrgAssociations : Resource {
        //Elements
        private OrgAssociation[] _orgAssociationMember;

        /// <summary>
        /// Initializes a new instance of the OrgAssociations class.
        /// </summary>
        /// <param name="schemaObject">The schema object.</param>
        /// <param name="client">The client.</param>
        internal OrgAssociations(
            Schema.OrgAssociationsType schemaObject,
            CloudClient client)
            : base(schemaObject, client) {
            // Fills the member list after the base constructor has copied the shared fields.
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populates the data members from the passed schema object.
        /// </summary>
        /// <param name="schemaObjectData">The schema object.</param>
        /// <param name="client">The client.</param>
        internal override void PopulateFromSchemaObject(
            object schemaObjectData,
            CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject =
                (Schema.OrgAssociationsType)schemaObjectData;
            // When the response has no members the old array is kept, so a refresh does not clear
            // an earlier list.
            if (schemaObject.OrgAssociationMember != null) {
                this._orgAssociationMember =
                    new OrgAssociation[schemaObject.OrgAssociationMember.Length];
                // Each member becomes a full OrgAssociation view bound to the same client, in
                // server order.
                for (int i = 0; i < schemaObject.OrgAssociationMember.Length; i++) {
                    this._orgAssociationMember[i] =
                        SchemaConvertable.ConvertFromSchemaObject<OrgAssociation>(
                        schemaObject.OrgAssociationMember[i],
                        client);
                }
            }

            // Called only after the members are converted, so the hook sees the final list.
            this.AfterUpdateFromServer();

        }

        /// <summary>
        /// Creates a new instance of the OrgAssociations class, using the provided HREF and connecting to the specified CloudClient.
        /// </summary>
        public OrgAssociations(
            string href,
            CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new instance of the OrgAssociations class.
        /// </summary>
        public OrgAssociations()
            : base() {
        }

        /// <summary>
        /// Gets and sets the OrgAssociationMember
        /// </summary>
        public OrgAssociation[] OrgAssociationMember {
            get { return this._orgAssociationMember; }
            set { this._orgAssociationMember = value; }
        }

        /// <summary>
        /// Gets the schema object corresponding to this object.
        /// </summary>
        internal override object GetSchemaObject() {
            // This type has no refresh or save method; it is read through its parent and
            // serialized here.
            var schemaObject = new Schema.OrgAssociationsType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;
            if (this.VCloudExtension != null) {
                schemaObject.VCloudExtension =
                    new Schema.VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    schemaObject.VCloudExtension[i] =
                        (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null) {
                schemaObject.Link = new Schema.LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++) {
                    schemaObject.Link[i] =
                        (Schema.LinkType)Link[i].GetSchemaObject();
                }
            }
            // Each member is converted back through its own GetSchemaObject, so member fields such
            // as the URI are carried along.
            if (OrgAssociationMember != null) {
                schemaObject.OrgAssociationMember =
                    new Schema.OrgAssociationType[OrgAssociationMember.Length];
                for (int i = 0; i < OrgAssociationMember.Length; i++) {
                    schemaObject.OrgAssociationMember[i] =
                        (Schema.OrgAssociationType)OrgAssociationMember[i].GetSchemaObject();
                }
            }
            return schemaObject;

        }
    }
}
