/*
 * Holds one row of an access-rule query as nine strings on top of the common record fields, and
 * converts it to and from QueryResultAclRuleRecordType. Filling runs QueryResultRecord's part
 * first (href, id, type, attributes, links, metadata), then the nine strings, then
 * AfterUpdateFromServer. QueryResultRecord's constructor also calls the virtual filling method, so
 * building through the internal constructor fills the object twice with the same data.
 * GetSchemaObject writes the common fields and its own back, then links and metadata, and copies
 * no extension array.
 */
namespace EvteTo.VimAutomation.Cloud.Views {

    //
    // This file was automatically generated.
    //

    using System;
    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 1 "pscloudconventions.xsl"
    #line 8 "pscloudconventions.xsl"
    public class QueryResultAclRuleRecord : 
        #line 52 "viewconventions.xsl"
        QueryResultRecord {

        #line 120 "viewconventions.xsl"
        /// <summary>
        /// All nine fields are strings, kept as received with no parsing or checks.
        /// </summary>
        private string _org; 
        #line 120 "viewconventions.xsl"
        private string _principal; 
        #line 120 "viewconventions.xsl"
        private string _name; 
        #line 120 "viewconventions.xsl"
        private string _serviceResource; 
        #line 120 "viewconventions.xsl"
        private string _principalType; 
        #line 120 "viewconventions.xsl"
        private string _resourceClassAction; 
        #line 120 "viewconventions.xsl"
        private string _orgAccess; 
        #line 120 "viewconventions.xsl"
        private string _serviceResourceAccess; 
        #line 120 "viewconventions.xsl"
        private string _principalAccess; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QueryResultAclRuleRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAclRuleRecordType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordType) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            // This is the second fill. The QueryResultRecord constructor has already run this
            // override once through virtual dispatch, so every field is assigned again from the
            // same schema object and AfterUpdateFromServer runs again.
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
            // QueryResultAclRuleRecordType.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultAclRuleRecordType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAclRuleRecordType) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            // Each field is a plain copy, so a null in the schema object gives null here. On a
            // repeated fill every field is overwritten, not merged.
            this._org = schemaObjectRecast.org;
            #line 97 "viewconventions.xsl"
            this._principal = schemaObjectRecast.principal;
            #line 97 "viewconventions.xsl"
            this._name = schemaObjectRecast.name;
            #line 97 "viewconventions.xsl"
            this._serviceResource = schemaObjectRecast.serviceResource;
            #line 97 "viewconventions.xsl"
            this._principalType = schemaObjectRecast.principalType;
            #line 97 "viewconventions.xsl"
            this._resourceClassAction = schemaObjectRecast.resourceClassAction;
            #line 97 "viewconventions.xsl"
            this._orgAccess = schemaObjectRecast.orgAccess;
            #line 97 "viewconventions.xsl"
            this._serviceResourceAccess = schemaObjectRecast.serviceResourceAccess;
            #line 97 "viewconventions.xsl"
            this._principalAccess = schemaObjectRecast.principalAccess;
            #line 99 "viewconventions.xsl"
            // Runs after both the common fields and this record's own fields are set.
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        /// <summary>
        /// A record built this way starts with every string null and no client until its setters
        /// are used.
        /// </summary>
        public QueryResultAclRuleRecord() { 
        }
        #line 121 "viewconventions.xsl"
        
		public string Org {
			get {
				return this._org;
            }

			set {
				this._org = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Principal {
			get {
				return this._principal;
            }

			set {
				this._principal = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Name {
			get {
				return this._name;
            }

			set {
				this._name = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string ServiceResource {
			get {
				return this._serviceResource;
            }

			set {
				this._serviceResource = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string PrincipalType {
			get {
				return this._principalType;
            }

			set {
				this._principalType = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string ResourceClassAction {
			get {
				return this._resourceClassAction;
            }

			set {
				this._resourceClassAction = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string OrgAccess {
			get {
				return this._orgAccess;
            }

			set {
				this._orgAccess = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string ServiceResourceAccess {
			get {
				return this._serviceResourceAccess;
            }

			set {
				this._serviceResourceAccess = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string PrincipalAccess {
			get {
				return this._principalAccess;
            }

			set {
				this._principalAccess = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            // A new schema object is built on each call.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultAclRuleRecordType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.QueryResultAclRuleRecordType();
            #line 79 "viewconventions.xsl"
            // Id, Type and Href come from QueryResultRecord. Each assignment writes a separate
            // member, so their order carries no meaning.
            schemaObject.id = ((string) (this.Id));
            #line 79 "viewconventions.xsl"
            schemaObject.principal = ((string) (this.Principal));
            #line 79 "viewconventions.xsl"
            schemaObject.principalType = ((string) (this.PrincipalType));
            #line 79 "viewconventions.xsl"
            schemaObject.name = ((string) (this.Name));
            #line 79 "viewconventions.xsl"
            schemaObject.resourceClassAction = ((string) (this.ResourceClassAction));
            #line 79 "viewconventions.xsl"
            schemaObject.principalAccess = ((string) (this.PrincipalAccess));
            #line 79 "viewconventions.xsl"
            schemaObject.serviceResourceAccess = ((string) (this.ServiceResourceAccess));
            #line 79 "viewconventions.xsl"
            schemaObject.orgAccess = ((string) (this.OrgAccess));
            #line 79 "viewconventions.xsl"
            schemaObject.org = ((string) (this.Org));
            #line 79 "viewconventions.xsl"
            schemaObject.type = ((string) (this.Type));
            #line 79 "viewconventions.xsl"
            schemaObject.serviceResource = ((string) (this.ServiceResource));
            #line 79 "viewconventions.xsl"
            // Only Href is written. The original href kept for IOriginalHref stays on this view
            // and does not reach the schema object.
            schemaObject.href = ((string) (this.Href));
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 49 "viewconventions.xsl"
            // A null Link collection leaves the schema links unset. Otherwise the array length is
            // Link.Length, and each link must be non-null since its GetSchemaObject is called.
            if ((this.Link != null)) {
                #line 496 "viewconventions.xsl"
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                #line 497 "viewconventions.xsl"
                for (
                #line 497 "viewconventions.xsl"
                int i = 0;
                #line 497 "viewconventions.xsl"
                (i < this.Link.Length);
                #line 497 "viewconventions.xsl"
                i = (i + 1)) {
                    #line 498 "viewconventions.xsl"
                    // Index i of the schema array is the converted Link[i]: for example, links A
                    // and B become schema links 0 and 1 in that order.
                    schemaObject.Link[i] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType) (this.Link[i].GetSchemaObject()));
                    #line 499 "viewconventions.xsl"
                }
                #line 500 "viewconventions.xsl"
            }
            #line 41 "viewconventions.xsl"
            // Metadata is converted only when present. When it is null, the schema object's
            // Metadata is left at its default.
            if ((this.Metadata != null)) {
                #line 79 "viewconventions.xsl"
                // The cast types the converted metadata as MetadataType and throws if
                // GetSchemaObject returns anything else.
                schemaObject.Metadata = ((EvteTo.VimAutomation.Cloud.Schema.MetadataType) (this.Metadata.GetSchemaObject()));
            }
            #line 94 "viewconventions.xsl"
            return schemaObject; 
        }
    }
}
