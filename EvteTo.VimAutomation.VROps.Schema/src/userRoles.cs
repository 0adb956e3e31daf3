/*
 * Lists user roles under a userRoles root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("userRoles", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class userRoles {
        
        private userrole[] userRoleField;
        
        /// <summary>
        /// Entries are written as userRole with a capital R, while userrole's own root name is all
        /// lowercase. Readers of this list must match the element name given here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("userRole")]
        public userrole[] userRole {
            get {
                return this.userRoleField;
            }
            set {
                this.userRoleField = value;
            }
        }
    }
}
