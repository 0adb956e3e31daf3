/*
 * Converts between the server's Schema.ApiFiltersType and an ApiFilters view holding an array of
 * ApiFilter views. PopulateFromSchemaObject fills that array from the schema items, and
 * GetSchemaObject builds a new schema object from the current array plus inherited extension data.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    /// <summary>
    /// Represents a collection of the 
    /// <see cref="T:EvteTo.VimAutomation.Cloud.Views.ApiFilter">API 
    /// filters</see> enabled in vCloud Director.
    /// </summary>
    public class ApiFilters : VCloudExtensible {
        /// <summary>
        /// Left null when the schema object has no filter array; a later population without an
        /// array keeps the previous value.
        /// </summary>
        private ApiFilter[] _apiFilter;
        

        internal ApiFilters(EvteTo.VimAutomation.Cloud.Schema.ApiFiltersType schemaObject, CloudClient client)
            : base(schemaObject, client) {
            // Runs after the base constructor, so the inherited fields are already set when the
            // filter array is copied.
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Throws InvalidCastException if a schema object of another type is passed.
            Schema.ApiFiltersType typedResult = (Schema.ApiFiltersType)schemaObjectData;
            if (typedResult.ApiFilter != null) {
                this._apiFilter = new ApiFilter[typedResult.ApiFilter.Length];
                for (int i = 0; i < typedResult.ApiFilter.Length; i++) {
                    // Each item is converted at the same index, so the view keeps the server's
                    // order.
                    this._apiFilter[i] = (ApiFilter)SchemaConvertable.ConvertFromSchemaObject<ApiFilter>(typedResult.ApiFilter[i], client);
                }
            }
            // Called only after every field has been copied from the schema object.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a new type to represent collection of the 
        /// <see cref="T:EvteTo.VimAutomation.Cloud.Views.ApiFilter">API 
        /// filters</see> enabled in vCloud Director.
        /// </summary>
        public ApiFilters() {}

        /// <summary>
        /// Gets a collection of the
        /// <see cref="T:EvteTo.VimAutomation.Cloud.Views.ApiFilter">API 
        /// filters</see> enabled in vCloud Director.
        /// </summary>
        public ApiFilter[] ApiFilter {
            get {
                return this._apiFilter;
            }
            set {
                this._apiFilter = value;
            }
        }

        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.ApiFiltersType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ApiFiltersType();
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                // Inherited extensions are converted element by element, so the schema object
                // never shares the view's array.
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((this.ApiFilter != null)) {
                schemaObject.ApiFilter = new Schema.ApiFilterType[this.ApiFilter.Length];
                for (int i = 0; (i < this.ApiFilter.Length); i = (i + 1)) {
                    // Every element must be non-null, since each one is asked for its own schema
                    // object.
                    schemaObject.ApiFilter[i] = ((Schema.ApiFilterType)(this.ApiFilter[i].GetSchemaObject()));
                }
            }

            return schemaObject;
        }
    }
}
