/*
 * View of the parameters for cloning a media item: a source reference, an optional flag to delete
 * the source, and a target storage profile reference, on top of the name, description and
 * extensions from Params. PopulateFromSchemaObject reads these from the schema object, and
 * GetSchemaObject writes them into a new one. Nested references are converted through their own
 * view types.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Schema;

    public class CloneMediaParams : Params        {

        private Reference _source;

        /// <summary>
        /// Null means the schema object did not specify the flag. Keeping it apart from false lets
        /// an unset value be written back as absent.
        /// </summary>
        private System.Nullable<bool> _isSourceDelete;

        private Reference _vdcStorageProfile;

        internal CloneMediaParams(EvteTo.VimAutomation.Cloud.Schema.CloneMediaParamsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CloneMediaParamsType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.CloneMediaParamsType)(schemaObjectData));
            this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Source, client);
            // The schema pairs the bool with a Specified flag, and the value is taken only when
            // that flag is set. Otherwise the field keeps what it held, which is null on a new
            // view.
            if (schemaObject.IsSourceDeleteSpecified) {
                this._isSourceDelete = new System.Nullable<bool>(schemaObject.IsSourceDelete);
            }
            this._vdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VdcStorageProfile, client);
            this.AfterUpdateFromServer();
        }
        
        public CloneMediaParams() {
        }
        
        public Reference Source {
            get {
                return this._source;
            }
            set {
                this._source = value;
            }
        }

        public System.Nullable<bool> IsSourceDelete {
            get {
                return this._isSourceDelete;
            }
            set {
                this._isSourceDelete = value;
            }
        }
        
        public Reference VdcStorageProfile {
            get {
                return this._vdcStorageProfile;
            }
            set {
                this._vdcStorageProfile = value;
            }
        }
        
        /// <summary>
        /// Fills every member itself, including the inherited name, attributes, extensions and
        /// description, rather than calling the base method; a member added to Params must be added
        /// here too.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.CloneMediaParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.CloneMediaParamsType();
            schemaObject.name = this.Name;
            schemaObject.AnyAttr = this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            schemaObject.Description = this.Description;
            // A null source leaves the schema Source unset.
            if ((this.Source != null)) {
                schemaObject.Source = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Source.GetSchemaObject()));
            }
            // Example: IsSourceDelete null gives IsSourceDeleteSpecified false, so the default
            // false in IsSourceDelete is marked absent. True gives the value true with the flag
            // set.
            if (((this.IsSourceDelete != null) 
                        && this.IsSourceDelete.HasValue)) {
                schemaObject.IsSourceDelete = this.IsSourceDelete.Value;
                schemaObject.IsSourceDeleteSpecified = true;
            }
            else {
                schemaObject.IsSourceDeleteSpecified = false;
            }
            if ((this.VdcStorageProfile != null)) {
                schemaObject.VdcStorageProfile = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VdcStorageProfile.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
