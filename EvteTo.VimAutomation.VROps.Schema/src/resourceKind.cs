/*
 * Describes a resource kind for XmlSerializer: its name, adapter kind, type and subtype strings,
 * the identifier types its resources carry, an extension object, links and a key. Any and AnyAttr
 * hold unmapped XML so that it is kept across a read and rewrite.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceKind", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceKind {
        
        private string nameField;
        
        /// <summary>
        /// Plain strings with no cross-checks; null ones are omitted on write, and absent ones stay
        /// null on read.
        /// </summary>
        private string adapterKindField;
        
        private string resourceKindTypeField;
        
        private string resourceKindSubTypeField;
        
        /// <summary>
        /// Flattened: each resourceIdentifierType is written as its own resourceIdentifierTypes
        /// element holding a name child, with no wrapper. If no such elements are present, the
        /// array stays null.
        /// </summary>
        private resourceIdentifierType[] resourceIdentifierTypesField;
        
        /// <summary>
        /// The @ prefix is not part of the name, so the element is written as extension; it is left
        /// out when null.
        /// </summary>
        private @extension extensionField;
        
        /// <summary>
        /// Each linkTag is written as a separate links element directly under resourceKind.
        /// </summary>
        private linkTag[] linksField;
        
        /// <summary>
        /// Collects child elements that no named member matches.
        /// </summary>
        private XmlElement[] AnyField;
        
        private string keyField;
        
        /// <summary>
        /// Collects the attributes of the resourceKind element, since none of them is mapped.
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
        
        public string adapterKind {
            get {
                return this.adapterKindField;
            }
            set {
                this.adapterKindField = value;
            }
        }
        
        public string resourceKindType {
            get {
                return this.resourceKindTypeField;
            }
            set {
                this.resourceKindTypeField = value;
            }
        }
        
        public string resourceKindSubType {
            get {
                return this.resourceKindSubTypeField;
            }
            set {
                this.resourceKindSubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resourceIdentifierTypes")]
        public resourceIdentifierType[] resourceIdentifierTypes {
            get {
                return this.resourceIdentifierTypesField;
            }
            set {
                this.resourceIdentifierTypesField = value;
            }
        }
        
        public @extension @extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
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
        /// No XmlAttribute marker is present, so key maps to a child element.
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
