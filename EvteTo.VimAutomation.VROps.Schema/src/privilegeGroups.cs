/*
 * Wraps an array of privilegegroup objects; XmlSerializer writes each one as a repeated
 * privilegegroup child, with nothing in between.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("privilegeGroups", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class privilegeGroups {
        
        private privilegegroup[] privilegegroupField;
        
        /// <summary>
        /// The element name matches the type name exactly, including the lower-case g. If no such
        /// children are present, the array is left null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("privilegegroup")]
        public privilegegroup[] privilegegroup {
            get {
                return this.privilegegroupField;
            }
            set {
                this.privilegegroupField = value;
            }
        }
    }
}
