/*
 * Holds latitude and longitude as Double values and copies them to and from the geoLocation wire
 * object, each direction after its base step. ToSchemaObject builds a new wire object on every
 * call.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// Geographical location of a resource.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.geoLocation))]
    public class GeoLocation : ViewBase {

        public GeoLocation(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.geoLocation schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Both coordinates stay 0.0 until set, since Double is not nullable, so ToSchemaObject
        /// would then write 0 for both.
        /// </summary>
        public GeoLocation() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.geoLocation schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            // Values are copied unchanged, with no range check such as -90 to 90 for latitude.
            Latitude = schemaObject.latitude;
            Longitude = schemaObject.longitude;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.geoLocation schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.latitude = Latitude;
            schemaObject.longitude = Longitude;
        }

        protected override object ToSchemaObject() {
            var _geoLocation = new EvteTo.VimAutomation.VROps.Schema.geoLocation();
            PopulateSchemaObject(_geoLocation);
            return _geoLocation;
        }

        public Double Latitude {get;set;}
        public Double Longitude {get;set;}
    }
}
