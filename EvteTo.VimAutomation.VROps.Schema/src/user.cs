/*
 * Maps a user account element with id, username, names, password, email, group ids, role names,
 * links and an enabled flag. It declares no base class, unlike the resource-derived types. Scalar
 * strings become single child elements that are dropped on write when null. roleNames and links
 * repeat one element per entry, and enabled is always written. Unknown elements and attributes are
 * kept in Any and AnyAttr.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("user", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class user {
        
        private string idField;
        
        private string usernameField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        /// <summary>
        /// Serialized as ordinary element text like every other string, so whatever is assigned
        /// here is written into the XML whenever it is not null.
        /// </summary>
        private string passwordField;
        
        private string emailAddressField;
        
        /// <summary>
        /// A single string mapped to one groupIds element, whereas roleNames below is an array that
        /// repeats its element per entry.
        /// </summary>
        private string groupIdsField;
        
        /// <summary>
        /// Each role name becomes its own roleNames element; for example, two names give two
        /// sibling roleNames elements.
        /// </summary>
        private string[] roleNamesField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        /// <summary>
        /// This bool has no Specified companion, so it is always written, as false when unset.
        /// Input lacking an enabled element reads back as false.
        /// </summary>
        private bool enabledField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string emailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        public string groupIds {
            get {
                return this.groupIdsField;
            }
            set {
                this.groupIdsField = value;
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
        /// Collects child elements of user that no named member claims and writes them back on
        /// serialization.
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
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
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
