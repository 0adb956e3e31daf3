/*
 * Lists email templates as repeated emailTemplate child elements directly under an
 * emailTemplateList root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("emailTemplateList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class emailTemplateList {
        
        private emailTemplate[] emailTemplateField;
        
        /// <summary>
        /// The element name matches the emailTemplate type's root name, so each item reads as a
        /// full template. No wrapper element surrounds the items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("emailTemplate")]
        public emailTemplate[] emailTemplate {
            get {
                return this.emailTemplateField;
            }
            set {
                this.emailTemplateField = value;
            }
        }
    }
}
