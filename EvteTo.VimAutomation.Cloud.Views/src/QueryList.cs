/*
 * Views a query list container and turns it back into a QueryListType. It adds no fields of its
 * own. Filling hands everything to the Container base, and the href constructor just passes href
 * and client on. GetSchemaObject writes the paging values, name, type and href from the base. It
 * then writes the extension and link arrays, converting each element through its own
 * GetSchemaObject.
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
    public class QueryList : 
        #line 55 "viewconventions.xsl"
        Container {

        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QueryList(EvteTo.VimAutomation.Cloud.Schema.QueryListType schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.ContainerType) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            this.PopulateFromSchemaObject(schemaObject, client); 
        }
        #line 64 "viewconventions.xsl"
        
        #line 495 "viewconventions.xsl"
        internal override 
        #line 502 "viewconventions.xsl"
        void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            // The Container part is filled before the final AfterUpdateFromServer call, so that
            // hook sees every base field.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            // The cast throws InvalidCastException unless schemaObjectData is a QueryListType.
            EvteTo.VimAutomation.Cloud.Schema.QueryListType schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.QueryListType) schemaObjectData; 
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 57 "viewconventions.xsl"
        
        #line 47 "viewconventions.xsl"
        /// <summary>
        /// Passes href and client to the Container constructor without reading any schema data.
        /// </summary>
        public QueryList(string href, CloudClient client) : 
                base(href, client) {
        }
        #line 66 "viewconventions.xsl"
        public QueryList() { 
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 70 "viewconventions.xsl"
            EvteTo.VimAutomation.Cloud.Schema.QueryListType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.QueryListType();
            #line 81 "viewconventions.xsl"
            // Total, Page and PageSize are nullable, and each sets its Specified flag from
            // HasValue. For example, Total 120 with Page null gives total 120 with totalSpecified
            // true, and pageSpecified false with page at its default.
            if (this.Total.HasValue) {
                #line 79 "viewconventions.xsl"
                // The cast to long unwraps the nullable. It would throw on null, hence the
                // HasValue guard.
                schemaObject.total = ((long) (this.Total));
                #line 79 "viewconventions.xsl"
                schemaObject.totalSpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.totalSpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 81 "viewconventions.xsl"
            if (this.Page.HasValue) {
                #line 79 "viewconventions.xsl"
                // Page and PageSize go into int fields with the same guard.
                schemaObject.page = ((int) (this.Page));
                #line 79 "viewconventions.xsl"
                schemaObject.pageSpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.pageSpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 79 "viewconventions.xsl"
            // Name, type and href are copied without a Specified check, so null strings stay null.
            schemaObject.name = ((string) (this.Name));
            #line 81 "viewconventions.xsl"
            if (this.PageSize.HasValue) {
                #line 79 "viewconventions.xsl"
                schemaObject.pageSize = ((int) (this.PageSize));
                #line 79 "viewconventions.xsl"
                schemaObject.pageSizeSpecified = true;
                #line 83 "viewconventions.xsl"
            } else {
                #line 83 "viewconventions.xsl"
                schemaObject.pageSizeSpecified = false;
                #line 85 "viewconventions.xsl"
            }
            #line 79 "viewconventions.xsl"
            schemaObject.type = ((string) (this.Type));
            #line 79 "viewconventions.xsl"
            schemaObject.href = ((string) (this.Href));
            #line 92 "viewconventions.xsl"
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr));
            #line 49 "viewconventions.xsl"
            // Null extensions leave the schema array unset, and an empty list gives an empty
            // array. Every element must be non-null, because its GetSchemaObject is called.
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
            // Links follow the same rule as extensions. The result array matches Link.Length and
            // keeps the order: for example, three links give schema links 0 to 2 from Link[0] to
            // Link[2].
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
