/*
 * Names the target of a recommended action through four string ids: the adapter kind of the
 * action, and the adapter kind, resource kind and method of the target. Unmapped XML is kept in
 * Any and AnyAttr. recommendation carries one of these as its action element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("recommendedAction", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class recommendedAction {
        
        /// <summary>
        /// All four are plain strings with no check that they refer to anything. A null one is
        /// omitted on write, and an absent element leaves it null.
        /// </summary>
        private string actionAdapterKindIdField;
        
        private string targetAdapterKindIdField;
        
        private string targetResourceKindIdField;
        
        private string targetMethodField;
        
        /// <summary>
        /// Holds child elements that no named member matches, so extra content is kept across a
        /// read and rewrite.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Holds the attributes of the recommendedAction element, none of which is mapped to a
        /// member.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string actionAdapterKindId {
            get {
                return this.actionAdapterKindIdField;
            }
            set {
                this.actionAdapterKindIdField = value;
            }
        }
        
        public string targetAdapterKindId {
            get {
                return this.targetAdapterKindIdField;
            }
            set {
                this.targetAdapterKindIdField = value;
            }
        }
        
        public string targetResourceKindId {
            get {
                return this.targetResourceKindIdField;
            }
            set {
                this.targetResourceKindIdField = value;
            }
        }
        
        public string targetMethod {
            get {
                return this.targetMethodField;
            }
            set {
                this.targetMethodField = value;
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
