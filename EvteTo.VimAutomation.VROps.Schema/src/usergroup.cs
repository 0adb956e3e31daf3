/*
 * Maps a user group element: id, name, description, member user ids, role names, links and
 * extension content. Strings become single child elements and are omitted when null. Each array
 * repeats its element once per entry with no wrapper, and unmatched elements and attributes are
 * kept in Any and AnyAttr.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("usergroup", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class usergroup {
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        /// <summary>
        /// One userIds element per member id; for example, three ids give three sibling userIds
        /// elements.
        /// </summary>
        private string[] userIdsField;
        
        /// <summary>
        /// One roleNames element per role name, written directly under the usergroup element.
        /// </summary>
        private string[] roleNamesField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("userIds")]
        public string[] userIds {
            get {
                return this.userIdsField;
            }
            set {
                this.userIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("roleNames")]
        public string[] roleNames {
            get {
                return this.roleNamesField;
            }
            set {
                this.roleNamesField = value;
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
        /// Receives child elements no named member claims, so they survive a read-and-write round
        /// trip.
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
