/*
 * Views a query result resource and converts it to and from QueryResultType; its name, page size
 * and page are kept as text. Filling runs the Resource base first, then copies the three strings,
 * then calls AfterUpdateFromServer. GetSchemaObject writes the three strings, the base type, href
 * and attributes. It then converts the extension and link arrays element by element.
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
    public class QueryResult : 
        #line 55 "viewconventions.xsl"
        Resource {

        #line 120 "viewconventions.xsl"
        private string _name; 
        #line 120 "viewconventions.xsl"
        /// <summary>
        /// Kept as a string, not a number: a value such as "25" is stored and sent back exactly as
        /// received, with no parsing or range check.
        /// </summary>
        private string _pageSize; 
        #line 120 "viewconventions.xsl"
        private string _page; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QueryResult(EvteTo.VimAutomation.Cloud.Schema.QueryResultType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.ResourceType) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            this.PopulateFromSchemaObject(schemaObject, client); 
        }
        #line 64 "viewconventions.xsl"
        
        #line 495 "viewconventions.xsl"
        internal override 
        #line 502 "viewconventions.xsl"
        void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            // Base fields are filled first, so AfterUpdateFromServer below runs on a complete
            // object.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            // The cast throws InvalidCastException unless schemaObjectData is a QueryResultType.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.QueryResultType) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            // Plain copies: a null in the schema object stays null here.
            this._name = schemaObjectRecast.name;
            #line 97 "viewconventions.xsl"
            this._pageSize = schemaObjectRecast.pageSize;
            #line 97 "viewconventions.xsl"
            this._page = schemaObjectRecast.page;
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 57 "viewconventions.xsl"
        
        #line 47 "viewconventions.xsl"
        /// <summary>
        /// Passes href and client to the Resource constructor without reading any schema data.
        /// </summary>
        public QueryResult(string href, CloudClient client) : 
                base(href, client) {
        }
        #line 66 "viewconventions.xsl"
        public QueryResult() { 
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
        
		public string PageSize {
			get {
				return this._pageSize;
            }

			set {
				this._pageSize = value;
            }
        }
        #line 121 "viewconventions.xsl"
        
		public string Page {
			get {
				return this._page;
            }

			set {
				this._page = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            // Creates a fresh schema object on each call, so assigning to it leaves this view
            // unchanged.
            EvteTo.VimAutomation.Cloud.Schema.QueryResultType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.QueryResultType();
            #line 79 "viewconventions.xsl"
            // These strings need no Specified flags, unlike the nullable ints in QueryList; a null
            // simply stays null.
            schemaObject.page = ((string) (this.Page));
            #line 79 "viewconventions.xsl"
            schemaObject.name = ((string) (this.Name));
            #line 79 "viewconventions.xsl"
            schemaObject.pageSize = ((string) (this.PageSize));
            #line 79 "viewconventions.xsl"
            // Type and Href come from the Resource base.
            schemaObject.type = ((string) (this.Type));
            #line 79 "viewconventions.xsl"
            schemaObject.href = ((string) (this.Href));
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 49 "viewconventions.xsl"
            // Null extensions leave the schema array unset. Otherwise the array has the same
            // length and order, and each element must be non-null.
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
            #line 49 "viewconventions.xsl"
            // Links use the same rule. For example, an empty Link list gives an empty schema array
            // rather than none.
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
            #line 94 "viewconventions.xsl"
            return schemaObject; 
        }
    }
}
