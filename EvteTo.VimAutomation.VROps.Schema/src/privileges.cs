/*
 * Wraps an array of privilege objects, which XmlSerializer writes as repeated privilege children
 * under a privileges root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("privileges", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class privileges {
        
        private privilege[] privilegeField;
        
        /// <summary>
        /// No wrapper element sits between the root and the items; input with no privilege children
        /// leaves the array null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("privilege")]
        public privilege[] privilege {
            get {
                return this.privilegeField;
            }
            set {
                this.privilegeField = value;
            }
        }
    }
}
