using System;
using System.Linq;

using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents the Resource type Org Association.
    /// </summary>
    public class OrgAssociation : Resource {
        //Elements
        /// <summary>
        /// Represents the Org URI of the member.
        /// </summary>
        private string _memberUri;

        /// <summary>
        /// Initializes a new instance of the OrgAssociation class.
        /// </summary>
        /// <param name="schemaObject">The schema object.</param>
        /// <param name="client">The client.</param>
        internal OrgAssociation(
            Schema.OrgAssociationType schemaObject,
            CloudClient client)
            : base(schemaObject, client) {
            // The base constructor sets the shared resource fields; this fills the member URI and
            // runs the after-update hook.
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
                (Schema.OrgAssociationType)schemaObjectData;
            // Copied as is, including null when the server omits the attribute.
            this._memberUri = schemaObject.memberUri;

            // Must follow the field copy so the hook observes the complete state.
            this.AfterUpdateFromServer();

        }

        /// <summary>
        /// Creates a new instance of the OrgAssociation class, using the provided HREF and connecting to the specified CloudClient.
        /// </summary>
        public OrgAssociation(
            string href,
            CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new instance of the OrgAssociation class.
        /// </summary>
        public OrgAssociation()
            : base() {
        }

        /// <summary>
        /// Gets and sets the MemberUri
        /// Represents the Org URI of the member.
        /// </summary>
        public string MemberUri {
            get { return this._memberUri; }
            set { this._memberUri = value; }
        }

        /// <summary>
        /// Gets the schema object corresponding to this object.
        /// </summary>
        internal override object GetSchemaObject() {
            // This type has no refresh or save method of its own; it is read and written only as
            // part of its parent collection.
            var schemaObject = new Schema.OrgAssociationType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;
            // A null member URI is passed through, which leaves the attribute out of the
            // serialized element.
            schemaObject.memberUri = this.MemberUri;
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
            return schemaObject;

        }
    }
}
