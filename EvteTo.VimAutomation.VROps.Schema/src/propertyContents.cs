/*
 * Groups propertyContent items under a propertyContents root; XmlSerializer writes each item as a
 * repeated propertycontent child.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("propertyContents", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class propertyContents {
        
        private propertyContent[] propertycontentField;
        
        /// <summary>
        /// The element name is all lower case, while the type and root use propertyContent. Input
        /// must use the lower-case name to fill this array; otherwise the array stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("propertycontent")]
        public propertyContent[] propertycontent {
            get {
                return this.propertycontentField;
            }
            set {
                this.propertycontentField = value;
            }
        }
    }
}
