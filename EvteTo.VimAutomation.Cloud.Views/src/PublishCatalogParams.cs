/*
 * Holds the published flag sent with a catalog publish request and converts it to and from its
 * schema type. The internal constructor hands the schema object to the base and then calls
 * PopulateFromSchemaObject. That method fills the base part first, then the flag, then calls
 * AfterUpdateFromServer. GetSchemaObject goes the other way and builds a fresh schema object from
 * the current properties.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    //
    // This file was automatically generated.
    //

    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class PublishCatalogParams : 
        #line 55 "viewconventions.xsl"
        VCloudExtensible {

        #line 120 "viewconventions.xsl"
        /// <summary>
        /// A plain bool, so an instance built with the parameterless constructor reads false until
        /// it is set.
        /// </summary>
        private bool _isPublished; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        PublishCatalogParams(EvteTo.VimAutomation.Cloud.Schema.PublishCatalogParamsType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensibleType) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            this.PopulateFromSchemaObject(schemaObject, client); 
        }
        #line 64 "viewconventions.xsl"
        
        #line 495 "viewconventions.xsl"
        internal override 
        #line 502 "viewconventions.xsl"
        void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            // Base fields are filled before this class's own, so AfterUpdateFromServer below runs
            // on a complete object.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            // The cast throws InvalidCastException unless schemaObjectData is a
            // PublishCatalogParamsType or a subtype of it.
            EvteTo.VimAutomation.Cloud.Schema.PublishCatalogParamsType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.PublishCatalogParamsType) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this._isPublished = schemaObjectRecast.IsPublished;
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public PublishCatalogParams() { 
        }
        #line 121 "viewconventions.xsl"
        
		public bool IsPublished {
			get {
				return this._isPublished;
            }

			set {
				this._isPublished = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            EvteTo.VimAutomation.Cloud.Schema.PublishCatalogParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.PublishCatalogParamsType();
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 49 "viewconventions.xsl"
            // A null extension list leaves the schema list unset, and an empty one gives an empty
            // array. Entry i of the result is the converted entry i: for example, two extensions
            // give a two-element schema array in the same order. Each entry must be non-null,
            // since GetSchemaObject is called on it.
            if ((this.VCloudExtension != null)) {
                #line 496 "viewconventions.xsl"
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                #line 497 "viewconventions.xsl"
                for (
                #line 497 "viewconventions.xsl"
                int i = 0;
                #line 497 "viewconventions.xsl"
                (i < this.VCloudExtension.Length);
                #line 497 "viewconventions.xsl"
                i = (i + 1)) {
                    #line 498 "viewconventions.xsl"
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) (this.VCloudExtension[i].GetSchemaObject()));
                    #line 499 "viewconventions.xsl"
                }
                #line 500 "viewconventions.xsl"
            }
            #line 79 "viewconventions.xsl"
            // There is no Specified flag for this value, so the schema object always receives the
            // current value, including false.
            schemaObject.IsPublished = ((bool) (this.IsPublished));
            #line 94 "viewconventions.xsl"
            return schemaObject; 
        }
    }
}
