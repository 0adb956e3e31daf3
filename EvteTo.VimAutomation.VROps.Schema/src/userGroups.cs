/*
 * Lists user groups under a userGroups root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("userGroups", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class userGroups {
        
        private usergroup[] usergroupField;
        
        /// <summary>
        /// Each entry is written as a usergroup element, with no wrapper element; a null array
        /// writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("usergroup")]
        public usergroup[] usergroup {
            get {
                return this.usergroupField;
            }
            set {
                this.usergroupField = value;
            }
        }
    }
}
