/*
 * Lists statKey objects under a statKeyList root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("statKeyList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class statKeyList {
        
        private statKey[] statkeyField;
        
        /// <summary>
        /// Items are statkey elements in lower case, each containing its own key child element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("statkey")]
        public statKey[] statkey {
            get {
                return this.statkeyField;
            }
            set {
                this.statkeyField = value;
            }
        }
    }
}
