/*
 * Wraps an array of resourceDto objects under a resourceDtoList root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceDtoList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceDtoList {
        
        private resourceDto[] resourceField;
        
        /// <summary>
        /// Each item is written as a resource element, not resourceDto, and read back as
        /// resourceDto; this element name is unrelated to the resource class. If no such children
        /// are present, the array stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public resourceDto[] resource {
            get {
                return this.resourceField;
            }
            set {
                this.resourceField = value;
            }
        }
    }
}
