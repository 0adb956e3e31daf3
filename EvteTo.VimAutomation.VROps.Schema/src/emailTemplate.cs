/*
 * Models one email template: a name, the template text, an id and an html flag, each as a child
 * element. XmlSerializer fills the named members first, then places other child elements in Any
 * and other attributes in AnyAttr. emailTemplateList wraps a sequence of these.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("emailTemplate", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class emailTemplate {
        
        /// <summary>
        /// Left out on write when null.
        /// </summary>
        private string nameField;
        
        /// <summary>
        /// Stored as the text of a template element. XmlSerializer escapes markup characters in it
        /// on write and restores them on read.
        /// </summary>
        private string templateField;
        
        private XmlElement[] AnyField;
        
        private string idField;
        
        /// <summary>
        /// This bool has no companion Specified member, so it is written every time; a template
        /// whose html was never set serializes as false.
        /// </summary>
        private bool htmlField;
        
        /// <summary>
        /// Collects attributes of the emailTemplate element that no member claims.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public bool html {
            get {
                return this.htmlField;
            }
            set {
                this.htmlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public XmlAttribute[] AnyAttr {
            get {
                return this.AnyAttrField;
            }
            set {
                this.AnyAttrField = value;
            }
        }
    }
}
