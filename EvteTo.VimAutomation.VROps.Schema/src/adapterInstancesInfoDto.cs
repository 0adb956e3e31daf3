/*
 * Wraps a list of adapterInstanceInfoDto objects in the root element adapterInstancesInfoDto for
 * XmlSerializer.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("adapterInstancesInfoDto", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class adapterInstancesInfoDto {
        
        private adapterInstanceInfoDto[] adapterinstanceField;
        
        /// <summary>
        /// Each instance becomes its own adapterinstance element directly under the root, with no
        /// wrapper, so a null array writes an empty root element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adapterinstance")]
        public adapterInstanceInfoDto[] adapterinstance {
            get {
                return this.adapterinstanceField;
            }
            set {
                this.adapterinstanceField = value;
            }
        }
    }
}
