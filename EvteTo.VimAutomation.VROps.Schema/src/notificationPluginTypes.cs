/*
 * Lists plugin types as a flat run of notificationPluginType elements under a
 * notificationPluginTypes root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("notificationPluginTypes", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class notificationPluginTypes {
        
        private notificationPluginType[] notificationPluginTypeField;
        
        /// <summary>
        /// No wrapper element sits between the root and the items. Expect null when no item
        /// elements are present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("notificationPluginType")]
        public notificationPluginType[] notificationPluginType {
            get {
                return this.notificationPluginTypeField;
            }
            set {
                this.notificationPluginTypeField = value;
            }
        }
    }
}
