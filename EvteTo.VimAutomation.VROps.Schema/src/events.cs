/*
 * Groups events as a flat run of event child elements under an events root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("events", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class events {
        
        private @event[] eventField;
        
        /// <summary>
        /// The property also needs the verbatim @ prefix, since event is a C# keyword. The array
        /// may be null when no items are present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("event")]
        public @event[] @event {
            get {
                return this.eventField;
            }
            set {
                this.eventField = value;
            }
        }
    }
}
