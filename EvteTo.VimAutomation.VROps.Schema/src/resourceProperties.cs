/*
 * Pairs one resource id with the properties recorded for it, as XML that XmlSerializer reads and
 * writes. resourceId and each property are child elements.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceProperties", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceProperties {
        
        private string resourceIdField;
        
        private property[] propertyField;
        
        /// <summary>
        /// Written as a resourceId child element, and left out when null because the string is not
        /// marked nullable.
        /// </summary>
        public string resourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
        
        /// <summary>
        /// The list is flat: each array item becomes one property element beside resourceId, with
        /// no enclosing list element. The setter keeps the array reference it is given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public property[] property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
    }
}
