/*
 * Wraps a list of taskStatus entries under a taskStatuses root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("taskStatuses", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class taskStatuses {
        
        private taskStatus[] taskStatusField;
        
        /// <summary>
        /// Items are written as repeated taskStatus elements directly under the root, with no
        /// wrapper. Each entry carries only the raw content held in its Any and AnyAttr.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("taskStatus")]
        public taskStatus[] taskStatus {
            get {
                return this.taskStatusField;
            }
            set {
                this.taskStatusField = value;
            }
        }
    }
}
