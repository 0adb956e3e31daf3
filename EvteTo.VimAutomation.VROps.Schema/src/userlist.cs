/*
 * Lists users under a userlist root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("userlist", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class userlist {
        
        private user[] userField;
        
        /// <summary>
        /// Each user is written as a sibling user element directly under the root, with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("user")]
        public user[] user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
}
