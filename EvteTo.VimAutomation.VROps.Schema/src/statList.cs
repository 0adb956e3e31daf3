/*
 * Wraps stat series under a statList root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("statList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class statList {
        
        private stat[] statField;
        
        /// <summary>
        /// Items repeat as stat elements. statsOfResource holds the same stat type under the
        /// element name statlist.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stat")]
        public stat[] stat {
            get {
                return this.statField;
            }
            set {
                this.statField = value;
            }
        }
    }
}
