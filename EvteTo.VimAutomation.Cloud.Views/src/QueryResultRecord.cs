/*
 * Base for query result rows. It keeps the fields its records share (href, id, type, extra XML
 * attributes, links and metadata) plus the client and an original href, and fills them from a
 * QueryResultRecordType. The internal constructor calls the virtual PopulateFromSchemaObject, so a
 * derived record's override runs from here and fills both levels. Only afterwards is the client
 * stored. GetHref prefers Href and falls back to the original href.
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
    public abstract class QueryResultRecord : 
        #line 52 "viewconventions.xsl"
        SchemaConvertable, IOriginalHref {

        #line 44 "viewconventions.xsl"
        private string _href; 
        #line 120 "viewconventions.xsl"
        private string _id; 
        #line 120 "viewconventions.xsl"
        private string _type; 
        #line 120 "viewconventions.xsl"
        private XmlAttribute[] _anyAttr; 
        #line 126 "viewconventions.xsl"
        private LinkCollection _link; 
        #line 120 "viewconventions.xsl"
        private Metadata _metadata; 
        #line 36 "viewconventions.xsl"
        /// <summary>
        /// Assigned in the internal constructor only after filling, so it is still null while
        /// PopulateFromSchemaObject runs from there; filling code uses the client parameter
        /// instead. Records built with the parameterless constructor have no client.
        /// </summary>
        protected CloudClient _client; 
        #line 16 "pscloudconventions.xsl"
        /// <summary>
        /// PopulateFromSchemaObject does not touch this field, so its value survives a refill.
        /// </summary>
        protected internal string _originalHref; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QueryResultRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base(schemaObject, client) {
            #line 507 "viewconventions.xsl"
            // Virtual dispatch: for a derived record this runs the derived override, which calls
            // this class's version, and the derived constructor then fills again. Overrides must
            // therefore cope with running more than once.
            this.PopulateFromSchemaObject(schemaObject, client); 
            #line 38 "viewconventions.xsl"
            this._client = client; 
        }
        #line 64 "viewconventions.xsl"
        
        #line 495 "viewconventions.xsl"
        internal override 
        #line 502 "viewconventions.xsl"
        void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.QueryResultRecordType) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this._href = schemaObjectRecast.href;
            #line 97 "viewconventions.xsl"
            this._id = schemaObjectRecast.id;
            #line 97 "viewconventions.xsl"
            this._type = schemaObjectRecast.type;
            #line 97 "viewconventions.xsl"
            this._anyAttr = ((XmlAttribute[]) (schemaObjectRecast.AnyAttr));
            #line 108 "viewconventions.xsl"
            // When the schema links are null, _link is not touched, so a refill keeps any earlier
            // links instead of clearing them.
            if ((schemaObjectRecast.Link != null)) {
                #line 480 "viewconventions.xsl"
                // The collection is sized to the schema link count: for example, 3 schema links
                // give slots 0 to 2, each then filled by ConvertFromSchemaObject<Link> at the same
                // index.
                this._link = ((LinkCollection) (new Link[schemaObjectRecast.Link.Length]));
                #line 481 "viewconventions.xsl"
                for (
                #line 481 "viewconventions.xsl"
                int i = 0;
                #line 481 "viewconventions.xsl"
                (i < schemaObjectRecast.Link.Length);
                #line 481 "viewconventions.xsl"
                i = (i + 1)) {
                    #line 486 "viewconventions.xsl"
                    _link[i] = SchemaConvertable.ConvertFromSchemaObject<Link>(schemaObjectRecast.Link[i], client);
                    #line 482 "viewconventions.xsl"
                }
                #line 488 "viewconventions.xsl"
            }
            #line 97 "viewconventions.xsl"
            this._metadata = SchemaConvertable.ConvertFromSchemaObject<Metadata>(schemaObjectRecast.Metadata, client);
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public QueryResultRecord() { 
        }
        #line 121 "viewconventions.xsl"
        
		public string Href {
			get {
				return this._href;
            }

			set {
				this._href = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Id {
			get {
				return this._id;
            }

			set {
				this._id = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Type {
			get {
				return this._type;
            }

			set {
				this._type = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public XmlAttribute[] AnyAttr {
			get {
				return this._anyAttr;
            }

			set {
				this._anyAttr = value;
            }
        }
        #line 127 "viewconventions.xsl"
        
		public LinkCollection Link {
			get {
				return this._link;
            }

			set {
				this._link = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public Metadata Metadata {
			get {
				return this._metadata;
            }

			set {
				this._metadata = value;
            }
        }
        #line 16 "pscloudconventions.xsl"
        
		string IOriginalHref.OriginalHref {
			get {
				return this._originalHref;
            }
			set {
				this._originalHref = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
		protected internal string GetHref() {
			// Falls back only on null. Href "a" returns "a", while a null Href returns whatever
			// OriginalHref holds, which may also be null. The cast is needed because OriginalHref
			// is an explicit interface member.
			return this.Href ?? ((IOriginalHref)this).OriginalHref;
        }
    }
}
