/*
 * A root list of applicationVersion entries. Each entry appears as a repeated applicationVersion
 * element directly under applicationVersionList.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("applicationVersionList", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class applicationVersionList {
        
        /// <summary>
        /// Each entry holds only raw XML, so callers read its fields from that entry's Any array.
        /// </summary>
        private applicationVersion[] applicationVersionField;
        
        [System.Xml.Serialization.XmlElementAttribute("applicationVersion")]
        public applicationVersion[] applicationVersion {
            get {
                return this.applicationVersionField;
            }
            set {
                this.applicationVersionField = value;
            }
        }
    }
}
