/*
 * Holds one alerts root: the alert items and the accompanying pageInfo element, each stored as-is.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alerts", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alerts {
        
        /// <summary>
        /// Alert items are declared before pageInfo, so on write the alert elements come first.
        /// Without an Order setting, the reader matches both by name.
        /// </summary>
        private alert[] alertField;
        
        private pageInfo pageInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute("alert")]
        public alert[] alert {
            get {
                return this.alertField;
            }
            set {
                this.alertField = value;
            }
        }
        
        public pageInfo pageInfo {
            get {
                return this.pageInfoField;
            }
            set {
                this.pageInfoField = value;
            }
        }
    }
}
