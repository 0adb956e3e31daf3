/*
 * Holds the impact part of an alert definition state as two strings, impactType and detail.
 * Catch-all Any and AnyAttr arrays hold content that has no named member. Both strings pass
 * through unvalidated and stay null when their element is missing.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertDefinitionImpact", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertDefinitionImpact {
        
        private string impactTypeField;
        
        private string detailField;
        
        /// <summary>
        /// Unmatched child elements land here on read. On write they come out after the named
        /// members, because the properties are declared in that order.
        /// </summary>
        private XmlElement[] AnyField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string impactType {
            get {
                return this.impactTypeField;
            }
            set {
                this.impactTypeField = value;
            }
        }
        
        public string detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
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
