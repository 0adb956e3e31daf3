/*
 * Collects statistics for several resources under a resourcesStats root, with one statsOfResource
 * entry per resource.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourcesStats", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourcesStats {
        
        private statsOfResource[] statsofresourceField;
        
        /// <summary>
        /// Entries are named statsofresource in lower case while the type is statsOfResource. XML
        /// names are case sensitive, so input must use this exact casing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("statsofresource")]
        public statsOfResource[] statsofresource {
            get {
                return this.statsofresourceField;
            }
            set {
                this.statsofresourceField = value;
            }
        }
    }
}
