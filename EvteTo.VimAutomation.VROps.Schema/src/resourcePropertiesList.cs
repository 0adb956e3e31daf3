/*
 * Groups many resourceProperties records under one resourcePropertiesList root, so one XML
 * document can cover several resources.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourcePropertiesList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourcePropertiesList {
        
        private resourceProperties[] resourcePropertiesField;
        
        /// <summary>
        /// The element name comes from this attribute, and the root attribute on resourceProperties
        /// only applies when that type is serialized alone. Each record is one resourceProperties
        /// element with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resourceProperties")]
        public resourceProperties[] resourceProperties {
            get {
                return this.resourcePropertiesField;
            }
            set {
                this.resourcePropertiesField = value;
            }
        }
    }
}
