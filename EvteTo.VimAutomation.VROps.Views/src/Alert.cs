/*
 * Maps a vROps alert between its XML schema object and a view with matching properties. The client
 * constructor copies each schema field into a property after the base copy. PopulateSchemaObject
 * copies each one back for ToSchemaObject. Strings and the four Int64 time values pass through
 * unchanged, the Extension and Links members are wrapped in views, and Any and AnyAttr keep the
 * schema's arrays.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;
using Spring.Http.Converters;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.alert))]
    public class Alert : ViewBase {

        /// <summary>
        /// base(client) runs before PopulateFromSchemaObject so the Extension and LinkTag views are
        /// created with this client.
        /// </summary>
        public Alert(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.alert schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Creates an alert with no client; the four time properties start at 0 and all references
        /// start at null.
        /// </summary>
        public Alert() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.alert schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            AlertId = schemaObject.alertId;
            ResourceId = schemaObject.resourceId;
            AlertLevel = schemaObject.alertLevel;
            Type = schemaObject.type;
            SubType = schemaObject.subType;
            Status = schemaObject.status;
            // The four time values are copied as raw Int64 numbers, with no conversion to or from
            // DateTime in either direction.
            StartTimeUTC = schemaObject.startTimeUTC;
            CancelTimeUTC = schemaObject.cancelTimeUTC;
            UpdateTimeUTC = schemaObject.updateTimeUTC;
            SuspendUntilTimeUTC = schemaObject.suspendUntilTimeUTC;
            ControlState = schemaObject.controlState;
            StatKey = schemaObject.statKey;
            OwnerId = schemaObject.ownerId;
            AlertDefinitionId = schemaObject.alertDefinitionId;
            AlertDefinitionName = schemaObject.alertDefinitionName;
            // Extension is a single nested object, converted by FromSchemaObject on the way in and
            // by ViewBase.ToSchemaObject on the way out, unlike Links, which go through
            // ConvertArray.
            Extension = FromSchemaObject<Extension>(Client, schemaObject.@extension);
            Links = ViewBase.ConvertArray(schemaObject.links,x=>FromSchemaObject<LinkTag>(Client,x));
            // Any and AnyAttr are assigned by reference, so changes made through the view's arrays
            // also show up in the schema object they came from.
            Any = schemaObject.Any;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.alert schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.alertId = AlertId;
            schemaObject.resourceId = ResourceId;
            schemaObject.alertLevel = AlertLevel;
            schemaObject.type = Type;
            schemaObject.subType = SubType;
            schemaObject.status = Status;
            schemaObject.startTimeUTC = StartTimeUTC;
            schemaObject.cancelTimeUTC = CancelTimeUTC;
            schemaObject.updateTimeUTC = UpdateTimeUTC;
            schemaObject.suspendUntilTimeUTC = SuspendUntilTimeUTC;
            schemaObject.controlState = ControlState;
            schemaObject.statKey = StatKey;
            schemaObject.ownerId = OwnerId;
            schemaObject.alertDefinitionId = AlertDefinitionId;
            schemaObject.alertDefinitionName = AlertDefinitionName;
            schemaObject.@extension = ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.@extension>(Extension);
            schemaObject.links = ViewBase.ConvertArray(Links,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
            schemaObject.Any = Any;
            schemaObject.AnyAttr = AnyAttr;
        }

        /// <summary>
        /// A new schema alert is built on each call, so repeated calls give separate objects. Any,
        /// AnyAttr and the other array and string references are still shared with the view.
        /// </summary>
        protected override object ToSchemaObject() {
            var _alert = new EvteTo.VimAutomation.VROps.Schema.alert();
            PopulateSchemaObject(_alert);
            return _alert;
        }

        public String AlertId {get;set;}
        public String ResourceId {get;set;}
        public String AlertLevel {get;set;}
        public String Type {get;set;}
        public String SubType {get;set;}
        public String Status {get;set;}
        public Int64 StartTimeUTC {get;set;}
        public Int64 CancelTimeUTC {get;set;}
        public Int64 UpdateTimeUTC {get;set;}
        public Int64 SuspendUntilTimeUTC {get;set;}
        public String ControlState {get;set;}
        public String StatKey {get;set;}
        public String OwnerId {get;set;}
        public String AlertDefinitionId {get;set;}
        public String AlertDefinitionName {get;set;}
        public Extension Extension {get;set;}
        public LinkTag[] Links {get;set;}
        public XmlElement[] Any {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}
    }
}
