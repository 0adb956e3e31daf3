/*
 * Wraps the emailTemplateCondition wire object as a view that carries its content only as raw XML
 * elements and attributes. The client constructor copies those arrays in through
 * PopulateFromSchemaObject. ToSchemaObject builds a new wire object and copies them back through
 * PopulateSchemaObject. In both directions the base step runs before the own fields are set.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// View of the emailTemplateCondition wire type; the content is kept as XML elements and attributes, as no field of it is modelled.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.emailTemplateCondition))]
    public class EmailTemplateCondition : ViewBase {

        /// <summary>
        /// Fills the view at once from the given wire object, after the base constructor has taken
        /// the client.
        /// </summary>
        public EmailTemplateCondition(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.emailTemplateCondition schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public EmailTemplateCondition() {}

        /// <summary>
        /// Array references are assigned, not copied, so the view and the wire object share the
        /// same element and attribute arrays.
        /// </summary>
        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.emailTemplateCondition schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.emailTemplateCondition schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _emailTemplateCondition = new EvteTo.VimAutomation.VROps.Schema.emailTemplateCondition();
            PopulateSchemaObject(_emailTemplateCondition);
            return _emailTemplateCondition;
        }

        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
