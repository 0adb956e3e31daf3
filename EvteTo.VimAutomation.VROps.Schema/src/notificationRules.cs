/*
 * Wraps a list of notificationRule objects for XmlSerializer; each array item is written as its
 * own notificationRule child, with no extra wrapper element around them.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("notificationRules", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class notificationRules {
        
        private notificationRule[] notificationRuleField;
        
        /// <summary>
        /// On reading, the array stays null if no notificationRule children appear; an empty array
        /// writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("notificationRule")]
        public notificationRule[] notificationRule {
            get {
                return this.notificationRuleField;
            }
            set {
                this.notificationRuleField = value;
            }
        }
    }
}
