/*
 * Carries a username, an authSource and a password as three child elements under a
 * usernamePassword root. Unmodelled extension content is kept in Any and AnyAttr, and each null
 * string is left out on write.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("usernamePassword", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class usernamePassword {
        
        private string usernameField;
        
        /// <summary>
        /// Plain string with no fixed set of values; null omits the element.
        /// </summary>
        private string authSourceField;
        
        private string passwordField;
        
        private XmlElement[] AnyField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string authSource {
            get {
                return this.authSourceField;
            }
            set {
                this.authSourceField = value;
            }
        }
        
        /// <summary>
        /// Written as plain element text whenever it is not null, like the other strings here.
        /// </summary>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <summary>
        /// Collects child elements that match none of the three named members and writes them back.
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
