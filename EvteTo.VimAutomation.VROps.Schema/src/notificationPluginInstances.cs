/*
 * Lists plugin instances as repeated notificationPluginInstance elements directly under a
 * notificationPluginInstances root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("notificationPluginInstances", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class notificationPluginInstances {
        
        private notificationPluginInstance[] notificationPluginInstanceField;
        
        /// <summary>
        /// Each item keeps its own Any and AnyAttr content. The array can be null when the root has
        /// no item elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("notificationPluginInstance")]
        public notificationPluginInstance[] notificationPluginInstance {
            get {
                return this.notificationPluginInstanceField;
            }
            set {
                this.notificationPluginInstanceField = value;
            }
        }
    }
}
