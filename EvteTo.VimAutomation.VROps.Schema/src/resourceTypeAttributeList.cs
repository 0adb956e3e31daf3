/*
 * Lists resourceTypeAttribute entries under a resourceTypeAttributeList root element for
 * XmlSerializer.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceTypeAttributeList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceTypeAttributeList {
        
        private resourceTypeAttribute[] resourcekindattributeField;
        
        /// <summary>
        /// Entries are read and written as resourcekindattribute elements, not
        /// resourceTypeAttribute. Elements that use the class name will not bind to this array, and
        /// with no Any member they are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resourcekindattribute")]
        public resourceTypeAttribute[] resourcekindattribute {
            get {
                return this.resourcekindattributeField;
            }
            set {
                this.resourcekindattributeField = value;
            }
        }
    }
}
