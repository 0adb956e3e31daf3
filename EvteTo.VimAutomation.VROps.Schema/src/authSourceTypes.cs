/*
 * A root wrapper for a list of authSourceType items, read into an array.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("authSourceTypes", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class authSourceTypes {
        
        /// <summary>
        /// Items are matched by the element name sourceType, not by the type name authSourceType.
        /// </summary>
        private authSourceType[] sourceTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("sourceType")]
        public authSourceType[] sourceType {
            get {
                return this.sourceTypeField;
            }
            set {
                this.sourceTypeField = value;
            }
        }
    }
}
