/*
 * Parameters common to creating a vApp: optional deploy and power-on flags, a parent reference and
 * instantiation parameters, on top of the name, description and extensions of Params.
 * PopulateFromSchemaObject copies them from the schema object after the base step. GetSchemaObject
 * writes them, with the Params members, into a new schema object. InstantiateVAppParams and
 * CloneVAppParams build on these fields.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Schema;

    public class VAppCreationParams : Params        {
        
        /// <summary>
        /// Null means the schema object did not specify deploy; GetSchemaObject turns it back into
        /// deploySpecified false.
        /// </summary>
        private System.Nullable<bool> _deploy;

        private System.Nullable<bool> _powerOn;

        private Reference _vAppParent;

        private InstantiationParams _instantiationParams;

        /// <summary>
        /// The call to PopulateFromSchemaObject is virtual, so when a derived view is built it runs
        /// the derived override, which fills the derived fields before the derived constructor
        /// calls it again.
        /// </summary>
        internal VAppCreationParams(EvteTo.VimAutomation.Cloud.Schema.VAppCreationParamsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.VAppCreationParamsType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.VAppCreationParamsType)(schemaObjectData));
            // Each flag is taken only when its Specified marker is set. Otherwise the field keeps
            // its previous value (null on a fresh view), so a re-population does not clear it.
            if (schemaObject.deploySpecified) {
                this._deploy = new System.Nullable<bool>(schemaObject.deploy);
            }
            if (schemaObject.powerOnSpecified) {
                this._powerOn = new System.Nullable<bool>(schemaObject.powerOn);
            }
            // The parent reference and instantiation parameters are converted into their view
            // types through SchemaConvertable with the same client.
            this._vAppParent = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VAppParent, client);
            this._instantiationParams = SchemaConvertable.ConvertFromSchemaObject<InstantiationParams>(schemaObject.InstantiationParams, client);
            this.AfterUpdateFromServer();
        }
        
        public VAppCreationParams() {
        }
        
        public System.Nullable<bool> Deploy {
            get {
                return this._deploy;
            }
            set {
                this._deploy = value;
            }
        }
        
        public System.Nullable<bool> PowerOn {
            get {
                return this._powerOn;
            }
            set {
                this._powerOn = value;
            }
        }
        
        public Reference VAppParent {
            get {
                return this._vAppParent;
            }
            set {
                this._vAppParent = value;
            }
        }
        
        public InstantiationParams InstantiationParams {
            get {
                return this._instantiationParams;
            }
            set {
                this._instantiationParams = value;
            }
        }
        
        /// <summary>
        /// Fills the Params members directly rather than through the base method.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.VAppCreationParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.VAppCreationParamsType();
            // Example: PowerOn true writes powerOn true with powerOnSpecified true. PowerOn null
            // writes powerOnSpecified false, so the default powerOn false is marked absent.
            if (((this.PowerOn != null) 
                        && this.PowerOn.HasValue)) {
                schemaObject.powerOn = this.PowerOn.Value;
                schemaObject.powerOnSpecified = true;
            }
            else {
                schemaObject.powerOnSpecified = false;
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
            // Null nested views leave the schema members unset; otherwise each one converts
            // itself.
            if ((this.VAppParent != null)) {
                schemaObject.VAppParent = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VAppParent.GetSchemaObject()));
            }
            if ((this.InstantiationParams != null)) {
                schemaObject.InstantiationParams = ((EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)(this.InstantiationParams.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
