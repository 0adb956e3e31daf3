/*
 * Describes one privilege group with the same shape as privilege: name, description, key and
 * links, plus Any and AnyAttr to keep unmapped XML across a round trip. privilegeGroups holds an
 * array of these under privilegegroup elements.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("privilegegroup", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class privilegegroup {
        
        private string nameField;
        
        private string descriptionField;
        
        /// <summary>
        /// Each linkTag is written as a separate links element directly under privilegegroup; if
        /// none are read, the array stays null.
        /// </summary>
        private linkTag[] linksField;
        
        /// <summary>
        /// Receives any child element whose name no mapped member claims, so extra content is not
        /// dropped.
        /// </summary>
        private XmlElement[] AnyField;
        
        private string keyField;
        
        /// <summary>
        /// Receives every attribute on the privilegegroup element, as none is mapped to a member.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public linkTag[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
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
        
        /// <summary>
        /// No XmlAttribute marker is present, so key is read and written as a child element.
        /// </summary>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
