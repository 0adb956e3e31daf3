/*
 * Maps an intervalUnit wire object, whose optional quantifier comes with a quantifierSpecified
 * flag, to a view where that pair becomes one nullable Quantifier. IntervalType is a plain string
 * copied both ways. ToSchemaObject builds a fresh wire object and fills it through
 * PopulateSchemaObject.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Interval of a stat series; Quantifier is null when the server sends none.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.intervalUnit))]
    public class IntervalUnit : ViewBase {

        public IntervalUnit(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.intervalUnit schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public IntervalUnit() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.intervalUnit schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // The flag decides, not the value: quantifier 0 with the flag set gives Quantifier 0,
            // while any value with the flag clear gives null.
            Quantifier = schemaObject.quantifierSpecified ? schemaObject.quantifier : default(Nullable<Int32>);
            IntervalType = schemaObject.intervalType;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.intervalUnit schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            // Null becomes quantifier 0 with the flag false; Quantifier 5 becomes quantifier 5
            // with the flag true.
            schemaObject.quantifier = Quantifier.GetValueOrDefault();
            schemaObject.quantifierSpecified = Quantifier.HasValue;
            schemaObject.intervalType = IntervalType;
        }

        protected override object ToSchemaObject() {
            var _intervalUnit = new EvteTo.VimAutomation.VROps.Schema.intervalUnit();
            PopulateSchemaObject(_intervalUnit);
            return _intervalUnit;
        }

        public Nullable<Int32> Quantifier {get;set;}
        public String IntervalType {get;set;}
    }
}
