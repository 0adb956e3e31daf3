/*
 * Copies the paging numbers of a pageInfo wire object, totalCount, page and pageSize, into Int32
 * properties and back, each direction after the base step. ToSchemaObject returns a new pageInfo
 * filled this way.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Paging information of a list reply.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.pageInfo))]
    public class PageInfo : ViewBase {

        public PageInfo(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.pageInfo schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public PageInfo() {}

        /// <summary>
        /// The numbers are taken as they are, with no range checks and no check that they agree
        /// with each other.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.pageInfo schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            TotalCount = schemaObject.totalCount;
            Page = schemaObject.page;
            PageSize = schemaObject.pageSize;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.pageInfo schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.totalCount = TotalCount;
            schemaObject.page = Page;
            schemaObject.pageSize = PageSize;
        }

        protected override object ToSchemaObject() {
            var _pageInfo = new EvteTo.VimAutomation.VROps.Schema.pageInfo();
            PopulateSchemaObject(_pageInfo);
            return _pageInfo;
        }

        /// <summary>
        /// Int32 is not nullable, so all three are always written; a view from the parameterless
        /// constructor writes 0 for each.
        /// </summary>
        public Int32 TotalCount {get;set;}
        public Int32 Page {get;set;}
        public Int32 PageSize {get;set;}
    }
}
