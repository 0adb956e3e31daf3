/*
 * Holds one row of an allocated external address query on top of the common record fields:
 * network, IP address, linked network and org, all as strings. It converts the row to and from its
 * schema type. Filling runs QueryResultRecord's part first, then the four strings, then
 * AfterUpdateFromServer. The base constructor calls the same virtual method, so the internal
 * constructor fills the object twice. GetSchemaObject copies the common fields and its own back,
 * then links and metadata.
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
    public class QueryResultAdminAllocatedExternalAddressRecord : 
        #line 52 "viewconventions.xsl"
        QueryResultRecord {

        #line 120 "viewconventions.xsl"
        private string _network; 
        #line 120 "viewconventions.xsl"
        /// <summary>
        /// The IP address is a string, stored and sent back as received with no parsing or format
        /// check.
        /// </summary>
        private string _ipAddress; 
        #line 120 "viewconventions.xsl"
        private string _linkedNetwork; 
        #line 120 "viewconventions.xsl"
        private string _org; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QueryResultAdminAllocatedExternalAddressRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminAllocatedExternalAddressRecordType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordType) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            // Second fill with the same data, after the QueryResultRecord constructor's virtual
            // call; AfterUpdateFromServer runs again.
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
            // QueryResultAdminAllocatedExternalAddressRecordType.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminAllocatedExternalAddressRecordType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminAllocatedExternalAddressRecordType) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            // Plain copies: a null in the schema object yields null, and a repeated fill
            // overwrites every field.
            this._network = schemaObjectRecast.network;
            #line 97 "viewconventions.xsl"
            this._ipAddress = schemaObjectRecast.ipAddress;
            #line 97 "viewconventions.xsl"
            this._linkedNetwork = schemaObjectRecast.linkedNetwork;
            #line 97 "viewconventions.xsl"
            this._org = schemaObjectRecast.org;
            #line 99 "viewconventions.xsl"
            // Runs once every common field and every address field is set.
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        /// <summary>
        /// Starts with every field null and no client.
        /// </summary>
        public QueryResultAdminAllocatedExternalAddressRecord() { 
        }
        #line 121 "viewconventions.xsl"
        
		public string Network {
			get {
				return this._network;
            }

			set {
				this._network = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string IpAddress {
			get {
				return this._ipAddress;
            }

			set {
				this._ipAddress = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string LinkedNetwork {
			get {
				return this._linkedNetwork;
            }

			set {
				this._linkedNetwork = value;
            }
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
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            // Builds a new schema object on each call. The assignments below write separate
            // members, so their order carries no meaning.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminAllocatedExternalAddressRecordType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminAllocatedExternalAddressRecordType();
            #line 79 "viewconventions.xsl"
            schemaObject.id = ((string) (this.Id));
            #line 79 "viewconventions.xsl"
            schemaObject.linkedNetwork = ((string) (this.LinkedNetwork));
            #line 79 "viewconventions.xsl"
            schemaObject.org = ((string) (this.Org));
            #line 79 "viewconventions.xsl"
            schemaObject.type = ((string) (this.Type));
            #line 79 "viewconventions.xsl"
            // Only Href is written, never the original href kept for IOriginalHref.
            schemaObject.href = ((string) (this.Href));
            #line 79 "viewconventions.xsl"
            schemaObject.network = ((string) (this.Network));
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 79 "viewconventions.xsl"
            schemaObject.ipAddress = ((string) (this.IpAddress));
            #line 49 "viewconventions.xsl"
            // Null links leave the schema links unset. Otherwise the array keeps Link's length and
            // order, and each element must be non-null.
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
                    schemaObject.Link[i] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType) (this.Link[i].GetSchemaObject()));
                    #line 499 "viewconventions.xsl"
                }
                #line 500 "viewconventions.xsl"
            }
            #line 41 "viewconventions.xsl"
            // Metadata is converted only when present; otherwise it is left at the schema default.
            if ((this.Metadata != null)) {
                #line 79 "viewconventions.xsl"
                schemaObject.Metadata = ((EvteTo.VimAutomation.Cloud.Schema.MetadataType) (this.Metadata.GetSchemaObject()));
            }
            #line 94 "viewconventions.xsl"
            return schemaObject; 
        }
    }
}
