/*
 * Wraps a sequence of statContent series under a statContents root element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("statContents", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class statContents {
        
        private statContent[] statcontentField;
        
        /// <summary>
        /// Each series is written as a lower-case statcontent element directly under the root, with
        /// no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("statcontent")]
        public statContent[] statcontent {
            get {
                return this.statcontentField;
            }
            set {
                this.statcontentField = value;
            }
        }
    }
}
