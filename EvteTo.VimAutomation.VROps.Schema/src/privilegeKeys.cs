/*
 * Holds a list of privilege keys as plain strings, one privilegekey child element per array item,
 * inside a privilegeKeys root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("privilegeKeys", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class privilegeKeys {
        
        private string[] privilegekeyField;
        
        /// <summary>
        /// With no privilegekey children, the array stays null after reading rather than empty; the
        /// order of items is kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("privilegekey")]
        public string[] privilegekey {
            get {
                return this.privilegekeyField;
            }
            set {
                this.privilegekeyField = value;
            }
        }
    }
}
