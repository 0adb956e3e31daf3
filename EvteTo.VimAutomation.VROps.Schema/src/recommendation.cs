/*
 * Describes one recommendation with an id, a text description and a nested recommendedAction, and
 * keeps unmapped children and attributes in Any and AnyAttr. recommendations holds an array of
 * these.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("recommendation", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class recommendation {
        
        private string idField;
        
        private string descriptionField;
        
        /// <summary>
        /// A single nested object, written as an action element containing the recommendedAction
        /// members. It is left out when null, and it stays null if no action element is read.
        /// </summary>
        private recommendedAction actionField;
        
        /// <summary>
        /// Unmapped child elements land here instead of being discarded, and are written back out
        /// on serialization.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Takes every attribute on the recommendation element.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public recommendedAction action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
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
