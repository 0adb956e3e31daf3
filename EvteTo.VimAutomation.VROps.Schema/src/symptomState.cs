/*
 * Describes a symptom state as XML: a nested condition element, a severity string and extension
 * content, on top of resource's members. The same class serves as the symptomState root and as the
 * state element inside symptomDefinition.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("symptomState", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class symptomState : resource {
        
        /// <summary>
        /// Serialized as a nested condition element through that type's own mapping, and omitted
        /// when null.
        /// </summary>
        private condition conditionField;
        
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Plain string, so no fixed set of severities is enforced here; null leaves the element
        /// out.
        /// </summary>
        private string severityField;
        
        private XmlAttribute[] AnyAttrField;
        
        public condition condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        /// <summary>
        /// Receives child elements no named member claims, and writes them back on serialization.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
        public string severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public XmlAttribute[] AnyAttr {
            get {
                return this.AnyAttrField;
            }
            set {
                this.AnyAttrField = value;
            }
        }
    }
}
