/*
 * Moves relation data between wire object and view without interpreting it. Any and AnyAttr pass
 * through unchanged in each direction, after the base class has handled its own fields. A new wire
 * object is made on each ToSchemaObject call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the resourceRelationDto wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.resourceRelationDto))]
    public class ResourceRelationDto : ViewBase {

        public ResourceRelationDto(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.resourceRelationDto schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Any and AnyAttr stay null until they are set.
        /// </summary>
        public ResourceRelationDto() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceRelationDto schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.resourceRelationDto schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // The arrays are handed over, not copied, so a wire object built here shares them with
            // this view, and changing an entry afterwards changes both.
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _resourceRelationDto = new EvteTo.VimAutomation.VROps.Schema.resourceRelationDto();
            PopulateSchemaObject(_resourceRelationDto);
            return _resourceRelationDto;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
