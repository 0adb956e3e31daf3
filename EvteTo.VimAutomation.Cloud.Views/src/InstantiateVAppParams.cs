/*
 * Instantiation parameters for a vApp. On top of VAppCreationParams it adds an optional
 * linked-clone flag, a source reference, an optional source-delete flag and two arrays of per-item
 * parameters. PopulateFromSchemaObject lets the base fill the creation fields, then converts these
 * members from the schema object, turning Specified flags into nullable bools and schema arrays
 * into arrays of views. GetSchemaObject reverses this into a new schema object. CloneVAppParams
 * inherits the fields and the population step but writes its own copy of the output mapping.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Schema;

    public class InstantiateVAppParams : VAppCreationParams        {

        /// <summary>
        /// Null means unspecified, which is distinct from false; both mapping methods translate it
        /// through linkedCloneSpecified.
        /// </summary>
        private System.Nullable<bool> _linkedClone;
        
        private Reference _source;

        private System.Nullable<bool> _isSourceDelete;

        /// <summary>
        /// Null when the schema object had no such array; otherwise it has the same length and
        /// order as the schema array.
        /// </summary>
        private SourcedVmInstantiationParams[] _sourcedVmInstantiationParams;

        private SourcedCompositionItemParam[] _sourcedItem;

        /// <summary>
        /// The base constructor already calls PopulateFromSchemaObject, which dispatches to this
        /// override, so the chain runs again here; each step must give the same result when
        /// repeated.
        /// </summary>
        internal InstantiateVAppParams(EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppParamsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// The order matters: the base steps fill the creation fields first, then this class's
        /// members are read, and AfterUpdateFromServer runs last.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppParamsType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppParamsType)(schemaObjectData));
            // When linkedCloneSpecified is clear, the field is left as it was (null on a new view)
            // rather than reset.
            if (schemaObject.linkedCloneSpecified) {
                this._linkedClone = new System.Nullable<bool>(schemaObject.linkedClone);
            }
            this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Source, client);
            if (schemaObject.IsSourceDeleteSpecified) {
                this._isSourceDelete = new System.Nullable<bool>(schemaObject.IsSourceDelete);
            }
            // A null schema array leaves the view array untouched. Otherwise a new array of equal
            // length is built and each element converted; for example, two schema entries give a
            // two-element array of SourcedVmInstantiationParams views.
            if ((schemaObject.SourcedVmInstantiationParams != null)) {
                this._sourcedVmInstantiationParams = new SourcedVmInstantiationParams[schemaObject.SourcedVmInstantiationParams.Length];
                for (int i = 0; (i < schemaObject.SourcedVmInstantiationParams.Length); i = (i + 1)) {
                    this._sourcedVmInstantiationParams[i] = SchemaConvertable.ConvertFromSchemaObject<SourcedVmInstantiationParams>(schemaObject.SourcedVmInstantiationParams[i], client);
                }
            }
            // The same conversion applies to the sourced composition items.
            if ((schemaObject.SourcedItem != null)) {
                this._sourcedItem = new SourcedCompositionItemParam[schemaObject.SourcedItem.Length];
                for (int i = 0; (i < schemaObject.SourcedItem.Length); i = (i + 1)) {
                    this._sourcedItem[i] = SchemaConvertable.ConvertFromSchemaObject<SourcedCompositionItemParam>(schemaObject.SourcedItem[i], client);
                }
            }
            this.AfterUpdateFromServer();
        }
        
        public InstantiateVAppParams() {
        }
        
        public System.Nullable<bool> LinkedClone {
            get {
                return this._linkedClone;
            }
            set {
                this._linkedClone = value;
            }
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

        public SourcedVmInstantiationParams[] SourcedVmInstantiationParams {
            get {
                return this._sourcedVmInstantiationParams;
            }
            set {
                this._sourcedVmInstantiationParams = value;
            }
        }
        
        public SourcedCompositionItemParam[] SourcedItem {
            get {
                return this._sourcedItem;
            }
            set {
                this._sourcedItem = value;
            }
        }
        
        /// <summary>
        /// Builds every member itself, including those of VAppCreationParams and Params, instead of
        /// calling the base method, so the output has this schema type; fields added to a base
        /// class need adding here.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.InstantiateVAppParamsType();
            if (((this.PowerOn != null) 
                        && this.PowerOn.HasValue)) {
                schemaObject.powerOn = this.PowerOn.Value;
                schemaObject.powerOnSpecified = true;
            }
            else {
                schemaObject.powerOnSpecified = false;
            }
            // The flag is true only when LinkedClone has a value. Null leaves linkedCloneSpecified
            // false and linkedClone at its default, marked absent.
            if (((this.LinkedClone != null) 
                        && this.LinkedClone.HasValue)) {
                schemaObject.linkedClone = this.LinkedClone.Value;
                schemaObject.linkedCloneSpecified = true;
            }
            else {
                schemaObject.linkedCloneSpecified = false;
            }
            schemaObject.name = this.Name;
            if (((this.Deploy != null) 
                        && this.Deploy.HasValue)) {
                schemaObject.deploy = this.Deploy.Value;
                schemaObject.deploySpecified = true;
            }
            else {
                schemaObject.deploySpecified = false;
            }
            schemaObject.AnyAttr = this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            schemaObject.Description = this.Description;
            if ((this.VAppParent != null)) {
                schemaObject.VAppParent = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VAppParent.GetSchemaObject()));
            }
            if ((this.InstantiationParams != null)) {
                schemaObject.InstantiationParams = ((EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)(this.InstantiationParams.GetSchemaObject()));
            }
            // A null source leaves Source unset in the output.
            if ((this.Source != null)) {
                schemaObject.Source = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Source.GetSchemaObject()));
            }
            if (((this.IsSourceDelete != null) 
                        && this.IsSourceDelete.HasValue)) {
                schemaObject.IsSourceDelete = this.IsSourceDelete.Value;
                schemaObject.IsSourceDeleteSpecified = true;
            }
            else {
                schemaObject.IsSourceDeleteSpecified = false;
            }
            // Both arrays map element by element, in order. A null array stays unset, and because
            // each element's GetSchemaObject is called, a null element throws
            // NullReferenceException.
            if ((this.SourcedVmInstantiationParams != null)) {
                schemaObject.SourcedVmInstantiationParams = new EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType[this.SourcedVmInstantiationParams.Length];
                for (int i = 0; (i < this.SourcedVmInstantiationParams.Length); i = (i + 1)) {
                    schemaObject.SourcedVmInstantiationParams[i] = ((EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType)(this.SourcedVmInstantiationParams[i].GetSchemaObject()));
                }
            }
            if ((this.SourcedItem != null)) {
                schemaObject.SourcedItem = new EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType[this.SourcedItem.Length];
                for (int i = 0; (i < this.SourcedItem.Length); i = (i + 1)) {
                    schemaObject.SourcedItem[i] = ((EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType)(this.SourcedItem[i].GetSchemaObject()));
                }
            }
            return schemaObject;
        }
    }
}
