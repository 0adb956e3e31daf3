/*
 * Describes one credential: a name, an adapter kind key and a credential kind key as child text
 * elements, a list of namevalue pairs, and an id. XmlSerializer matches those named members first.
 * Any other child element goes to Any and any other attribute to AnyAttr, so they survive a read
 * and write round trip. credentialInstances wraps a sequence of these.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("credentialInstance", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class credentialInstance {
        
        /// <summary>
        /// Null string members such as this one are left out on write, so an unset name produces no
        /// name element.
        /// </summary>
        private string nameField;
        
        private string adapterKindKeyField;
        
        private string credentialKindKeyField;
        
        /// <summary>
        /// Each pair is written as its own fields element with no wrapping list element; for
        /// example, two entries give two sibling fields elements.
        /// </summary>
        private namevalue[] fieldsField;
        
        /// <summary>
        /// Receives only child elements that no named member above or below claims.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Written as a child element, not an attribute, because it carries no XmlAttribute marker.
        /// A null id omits it.
        /// </summary>
        private string idField;
        
        /// <summary>
        /// Unmatched attributes of the credentialInstance element are kept here for the next write.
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
        
        public string adapterKindKey {
            get {
                return this.adapterKindKeyField;
            }
            set {
                this.adapterKindKeyField = value;
            }
        }
        
        public string credentialKindKey {
            get {
                return this.credentialKindKeyField;
            }
            set {
                this.credentialKindKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fields")]
        public namevalue[] fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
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
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
