/*
 * Adds a stringValue element to the members inherited from condition for XML serialization, and
 * keeps unmatched attributes of this element in AnyAttr2.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("stringPropertySymptomCondition", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class stringPropertySymptomCondition : condition {
        
        private string stringValueField;
        
        private XmlAttribute[] AnyAttr2Field;
        
        /// <summary>
        /// Held as given, and omitted on write when null.
        /// </summary>
        public string stringValue {
            get {
                return this.stringValueField;
            }
            set {
                this.stringValueField = value;
            }
        }
        
        /// <summary>
        /// Receives attributes on this element that map to no member, and writes them back from
        /// this array.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public XmlAttribute[] AnyAttr2 {
            get {
                return this.AnyAttr2Field;
            }
            set {
                this.AnyAttr2Field = value;
            }
        }
    }
}
