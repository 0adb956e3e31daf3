/*
 * Carries the settings for publishing a catalog externally: a published URL, a password and three
 * optional flags. It converts them to and from the schema type. Each optional flag is a nullable
 * bool here and a value plus a Specified flag on the schema side. PopulateFromSchemaObject reads a
 * value only when its flag is set, and GetSchemaObject sets each flag from HasValue. The two
 * strings pass through in both directions without checks, and filling runs the base first, then
 * the fields, then AfterUpdateFromServer.
 */
namespace EvteTo.VimAutomation.Cloud.Views {

    //
    // This file was automatically generated.
    //

    using System;
    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class PublishExternalCatalogParams : 
        #line 55 "viewconventions.xsl"
        VCloudExtensible {

        #line 120 "viewconventions.xsl"
        /// <summary>
        /// Null means not given, which maps to IsPublishedExternallySpecified false on the schema
        /// side. True, false and absent are therefore three distinct states.
        /// </summary>
        private System.Nullable<bool> _isPublishedExternally; 
        #line 120 "viewconventions.xsl"
        private string _catalogPublishedUrl; 
        #line 120 "viewconventions.xsl"
        private string _password; 
        #line 120 "viewconventions.xsl"
        private System.Nullable<bool> _isCacheEnabled; 
        #line 120 "viewconventions.xsl"
        private System.Nullable<bool> _preserveIdentityInfoFlag; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        PublishExternalCatalogParams(EvteTo.VimAutomation.Cloud.Schema.PublishExternalCatalogParamsType schemaObject, CloudClient client) 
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
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            // The cast throws InvalidCastException unless schemaObjectData is a
            // PublishExternalCatalogParamsType or a subtype of it.
            EvteTo.VimAutomation.Cloud.Schema.PublishExternalCatalogParamsType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.PublishExternalCatalogParamsType) schemaObjectData; 
            #line 101 "viewconventions.xsl"
            // When the flag is not specified, the field is not touched. On a fresh object it stays
            // null, but an object that was filled before keeps its earlier value instead of being
            // cleared. For example, a first fill with true followed by a second fill with
            // IsPublishedExternallySpecified false leaves true.
            if (schemaObjectRecast.IsPublishedExternallySpecified) {
                #line 97 "viewconventions.xsl"
                this._isPublishedExternally = new System.Nullable<bool>(schemaObjectRecast.IsPublishedExternally);
                #line 103 "viewconventions.xsl"
            }
            #line 97 "viewconventions.xsl"
            // The schema member is spelled catalogPublishedUrl. The URL and password are copied
            // with no Specified check, so a null value stays null.
            this._catalogPublishedUrl = schemaObjectRecast.catalogPublishedUrl;
            #line 97 "viewconventions.xsl"
            this._password = schemaObjectRecast.Password;
            #line 101 "viewconventions.xsl"
            // Same rule as above: the value is read only when IsCacheEnabledSpecified is set,
            // otherwise the field keeps what it held.
            if (schemaObjectRecast.IsCacheEnabledSpecified) {
                #line 97 "viewconventions.xsl"
                this._isCacheEnabled = new System.Nullable<bool>(schemaObjectRecast.IsCacheEnabled);
                #line 103 "viewconventions.xsl"
            }
            #line 101 "viewconventions.xsl"
            // Same rule for the identity flag.
            if (schemaObjectRecast.PreserveIdentityInfoFlagSpecified) {
                #line 97 "viewconventions.xsl"
                this._preserveIdentityInfoFlag = new System.Nullable<bool>(schemaObjectRecast.PreserveIdentityInfoFlag);
                #line 103 "viewconventions.xsl"
            }
            #line 99 "viewconventions.xsl"
            // Called only after every field, optional ones included, has been assigned.
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public PublishExternalCatalogParams() { 
        }
        #line 121 "viewconventions.xsl"
        
		/// <summary>
		/// The getter and setter access the field directly. Setting null is how a caller asks for
		/// the flag to go out with its Specified flag false.
		/// </summary>
		public System.Nullable<bool> IsPublishedExternally {
			get {
				return this._isPublishedExternally;
            }

			set {
				this._isPublishedExternally = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string CatalogPublishedUrl {
			get {
				return this._catalogPublishedUrl;
            }

			set {
				this._catalogPublishedUrl = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Password {
			get {
				return this._password;
            }

			set {
				this._password = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public System.Nullable<bool> IsCacheEnabled {
			get {
				return this._isCacheEnabled;
            }

			set {
				this._isCacheEnabled = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public System.Nullable<bool> PreserveIdentityInfoFlag {
			get {
				return this._preserveIdentityInfoFlag;
            }

			set {
				this._preserveIdentityInfoFlag = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            // Builds a new schema object on each call, so setting fields on the returned object
            // does not change this view.
            EvteTo.VimAutomation.Cloud.Schema.PublishExternalCatalogParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.PublishExternalCatalogParamsType();
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 49 "viewconventions.xsl"
            // Null extensions leave the schema list unset. Otherwise each entry is converted in
            // order and must be non-null.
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
            #line 81 "viewconventions.xsl"
            // HasValue decides the Specified flag. For example, null gives
            // IsPublishedExternallySpecified false and leaves the schema value at its default,
            // while false gives value false with the flag true. The explicit cast to bool would
            // throw on null, so it sits inside the HasValue branch.
            if (this.IsPublishedExternally.HasValue) {
                #line 79 "viewconventions.xsl"
                schemaObject.IsPublishedExternally = ((bool) (this.IsPublishedExternally));
                #line 79 "viewconventions.xsl"
                schemaObject.IsPublishedExternallySpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.IsPublishedExternallySpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 79 "viewconventions.xsl"
            // The URL and password are written without a Specified flag, unlike the three booleans
            // around them.
            schemaObject.catalogPublishedUrl = ((string) (this.CatalogPublishedUrl));
            #line 79 "viewconventions.xsl"
            schemaObject.Password = ((string) (this.Password));
            #line 81 "viewconventions.xsl"
            // Same HasValue-to-Specified mapping as for IsPublishedExternally.
            if (this.IsCacheEnabled.HasValue) {
                #line 79 "viewconventions.xsl"
                schemaObject.IsCacheEnabled = ((bool) (this.IsCacheEnabled));
                #line 79 "viewconventions.xsl"
                schemaObject.IsCacheEnabledSpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.IsCacheEnabledSpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 81 "viewconventions.xsl"
            // Same mapping for the identity flag.
            if (this.PreserveIdentityInfoFlag.HasValue) {
                #line 79 "viewconventions.xsl"
                schemaObject.PreserveIdentityInfoFlag = ((bool) (this.PreserveIdentityInfoFlag));
                #line 79 "viewconventions.xsl"
                schemaObject.PreserveIdentityInfoFlagSpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.PreserveIdentityInfoFlagSpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 94 "viewconventions.xsl"
            return schemaObject; 
        }
    }
}
