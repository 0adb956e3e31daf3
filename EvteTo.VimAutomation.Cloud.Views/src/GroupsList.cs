/*
 * Maps a GroupsListType schema object to a view that holds its group references as Reference
 * views, and maps it back again. The internal constructor and PopulateFromSchemaObject convert
 * each schema reference through SchemaConvertable.ConvertFromSchemaObject and then call
 * AfterUpdateFromServer. GetSchemaObject rebuilds a fresh GroupsListType from the current
 * properties, including the inherited extension data, ready to be sent.
 */
using System.Xml;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Views {
    public class GroupsList : VCloudExtensible {
        private Reference[] _groupReference;

        /// <summary>
        /// Populates from the same schema object that the base constructor receives, so a view made
        /// this way holds the server data as soon as it exists.
        /// </summary>
        internal GroupsList(GroupsListType schemaObject, CloudClient client) : 
                base((VCloudExtensibleType) schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base call runs first so that inherited fields are filled before
            // AfterUpdateFromServer fires at the end.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            GroupsListType schemaObject = (GroupsListType)schemaObjectData;
            // A missing GroupReference array clears the current field, so a reload from a
            // list without groups drops any earlier references.
            if (schemaObject.GroupReference != null)
            {
                _groupReference = new Reference[schemaObject.GroupReference.Length];
                for(int i1 = 0; i1 < schemaObject.GroupReference.Length; i1++) {
                    _groupReference[i1] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.GroupReference[i1], client);
                }
            }
            else
            {
                _groupReference = null;
            }
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves GroupReference null until it is set or populated.
        /// </summary>
        public GroupsList(){}

        public Reference[] GroupReference {
            get {
                return this._groupReference;
            }
            set {
                this._groupReference = value;
            }
        }

        /// <summary>
        /// Builds a new schema object on each call. Null arrays are left unset rather than sent as
        /// empty, and each element is converted by its own GetSchemaObject, so two references give
        /// a two-element ReferenceType array in the same order.
        /// </summary>
        internal override object GetSchemaObject()
        {
            GroupsListType schemaObjectData = new GroupsListType();
            schemaObjectData.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if (this.VCloudExtension != null) {
                schemaObjectData.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for(int i1 = 0; i1 < this.VCloudExtension.Length; i1++) {
                    schemaObjectData.VCloudExtension[i1] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i1].GetSchemaObject();
                }
            }
            if (GroupReference != null)
            {
                schemaObjectData.GroupReference = new ReferenceType[GroupReference.Length];
                for (int i1 = 0; i1 < GroupReference.Length; i1++)
                {
                    schemaObjectData.GroupReference[i1] = (ReferenceType)GroupReference[i1].GetSchemaObject();
                }
            }
            return schemaObjectData;
        }
    }
}
