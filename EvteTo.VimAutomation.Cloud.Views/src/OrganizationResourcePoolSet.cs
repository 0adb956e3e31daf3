using System;
using System.Linq;

using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents the Resource type Organization ResourcePool Set.
    /// </summary>
    public class OrganizationResourcePoolSet : Resource {
        //Elements
        /// <summary>
        /// Resource Pool along with associated vim Name and vim HREF.
        /// </summary>
        private VimObjectRef[] _resourcePoolVimObjectRef;

        /// <summary>
        /// Initializes a new instance of the OrganizationResourcePoolSet class.
        /// </summary>
        /// <param name="schemaObject">The schema object.</param>
        /// <param name="client">The client.</param>
        internal OrganizationResourcePoolSet(
            Schema.OrganizationResourcePoolSetType schemaObject,
            CloudClient client)
            : base(schemaObject, client) {
            // The base constructor has already copied the common resource fields; this call fills
            // the resource pool references and then runs the after-update hook.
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
                (Schema.OrganizationResourcePoolSetType)schemaObjectData;
            // A missing element in the response leaves the previous array in place rather than
            // clearing it, so a refresh with no pools can keep stale references.
            if (schemaObject.ResourcePoolVimObjectRef != null) {
                this._resourcePoolVimObjectRef =
                    new VimObjectRef[schemaObject.ResourcePoolVimObjectRef.Length];
                // The converted array keeps the server's order one to one, so index i here matches
                // index i in the schema array.
                for (int i = 0; i < schemaObject.ResourcePoolVimObjectRef.Length; i++) {
                    this._resourcePoolVimObjectRef[i] =
                        SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(
                        schemaObject.ResourcePoolVimObjectRef[i],
                        client);
                }
            }

            // Runs last so the hook sees every field already populated from the server.
            this.AfterUpdateFromServer();

        }

        /// <summary>
        /// Creates a new instance of the OrganizationResourcePoolSet class, using the provided HREF and connecting to the specified CloudClient.
        /// </summary>
        public OrganizationResourcePoolSet(
            string href,
            CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new instance of the OrganizationResourcePoolSet class.
        /// </summary>
        public OrganizationResourcePoolSet()
            : base() {
        }

        /// <summary>
        /// Gets and sets the ResourcepoolVIMObjectRef
        /// Resource Pool along with associated vim Name and vim HREF.
        /// </summary>
        public VimObjectRef[] ResourcePoolVimObjectRef {
            get { return this._resourcePoolVimObjectRef; }
            set { this._resourcePoolVimObjectRef = value; }
        }

        /// <summary>
        /// Gets the schema object corresponding to this object.
        /// </summary>
        internal override object GetSchemaObject() {
            // Builds a fresh schema object each time; later changes to it do not flow back into
            // this view.
            var schemaObject = new Schema.OrganizationResourcePoolSetType();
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
            // A null array is left unset so no element is written, while an empty array produces
            // an empty element list.
            if (ResourcePoolVimObjectRef != null) {
                schemaObject.ResourcePoolVimObjectRef =
                    new Schema.VimObjectRefType[ResourcePoolVimObjectRef.Length];
                for (int i = 0; i < ResourcePoolVimObjectRef.Length; i++) {
                    schemaObject.ResourcePoolVimObjectRef[i] =
                        (Schema.VimObjectRefType)ResourcePoolVimObjectRef[i].GetSchemaObject();
                }
            }
            return schemaObject;

        }

        /// <summary>
        /// Reloads this view in place from its href; any local edits not yet sent are overwritten.
        /// </summary>
        public override void UpdateViewData() {
            Schema.OrganizationResourcePoolSetType schemaObject;
            try {
                schemaObject = this.Client.RestClient
                    .GetForObject<Schema.OrganizationResourcePoolSetType>(
                        this.GetHref());
            } catch (Exception e) {
                // Every failure, including transport and parsing errors, is rethrown in the
                // client's own exception form.
                throw ExceptionUtil.ConvertException(e, Client);
            }
            this.PopulateFromSchemaObject(schemaObject, Client);
        }
    }
}
