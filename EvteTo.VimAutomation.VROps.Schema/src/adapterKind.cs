/*
 * Holds one adapter kind as XmlSerializer reads or writes it, with each property a plain get/set
 * over a private field. The only value-type member, describeVersion, is paired with an XmlIgnore'd
 * describeVersionSpecified flag that decides whether it is written. The identifiers, resourceKinds
 * and links arrays are written as repeated sibling elements. Any and AnyAttr carry XML content the
 * type does not declare.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("adapterKind", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class adapterKind {
        
        /// <summary>
        /// Null strings such as name and description are left out of the XML.
        /// </summary>
        private string nameField;
        
        private string descriptionField;
        
        private string adapterKindTypeField;
        
        /// <summary>
        /// A describeVersion of 0 cannot be told apart from an absent one by value alone, so the
        /// Specified flag below records that.
        /// </summary>
        private int describeVersionField;
        
        private bool describeVersionSpecifiedField;
        
        private string[] identifiersField;
        
        private string[] resourceKindsField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        private string keyField;
        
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
        
        public string adapterKindType {
            get {
                return this.adapterKindTypeField;
            }
            set {
                this.adapterKindTypeField = value;
            }
        }
        
        /// <summary>
        /// Written only when describeVersionSpecified is true; for example, describeVersion 3 with
        /// the flag false produces no describeVersion element.
        /// </summary>
        public int describeVersion {
            get {
                return this.describeVersionField;
            }
            set {
                this.describeVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool describeVersionSpecified {
            get {
                return this.describeVersionSpecifiedField;
            }
            set {
                this.describeVersionSpecifiedField = value;
            }
        }
        
        /// <summary>
        /// An identifiers array of "a" and "b" is written as two identifiers elements, each holding
        /// one string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("identifiers")]
        public string[] identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resourceKinds")]
        public string[] resourceKinds {
            get {
                return this.resourceKindsField;
            }
            set {
                this.resourceKindsField = value;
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
        
        /// <summary>
        /// Holds unrecognized child elements so that a read-then-write does not drop them.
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
        
        /// <summary>
        /// key has no XmlAttribute marker, so it is written as a child element named key.
        /// </summary>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Undeclared attributes on the element are collected here.
        /// </summary>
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
