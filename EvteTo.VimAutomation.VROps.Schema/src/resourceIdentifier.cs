/*
 * Pairs an identifier type with a string value for XmlSerializer, as two child elements of a
 * resourceIdentifier root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceIdentifier", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceIdentifier {
        
        /// <summary>
        /// A nested object, so the type is written as an identifierType element wrapping a name
        /// element rather than as a plain string. It is left out when null.
        /// </summary>
        private resourceIdentifierType identifierTypeField;
        
        private string valueField;
        
        public resourceIdentifierType identifierType {
            get {
                return this.identifierTypeField;
            }
            set {
                this.identifierTypeField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
