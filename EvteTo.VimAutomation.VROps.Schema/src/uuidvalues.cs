/*
 * XML-serializable root element named uuidvalues in the service namespace, carrying a flat list of
 * strings.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("uuidvalues", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class uuidvalues {
        
        private string[] uuidsField;
        
        /// <summary>
        /// XmlElement on an array makes each string a repeated uuids element directly under the
        /// root, with no wrapping element around them; a null array writes no uuids elements at
        /// all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("uuids")]
        public string[] uuids {
            get {
                return this.uuidsField;
            }
            set {
                this.uuidsField = value;
            }
        }
    }
}
