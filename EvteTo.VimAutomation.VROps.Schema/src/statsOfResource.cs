/*
 * Ties the statistics of one resource to its id, as one statsOfResource element holding that id
 * and the resource's stat series.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("statsOfResource", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class statsOfResource {
        
        private string resourceIdField;
        
        private stat[] statlistField;
        
        /// <summary>
        /// Written as a resourceId element and omitted when null.
        /// </summary>
        public string resourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
        
        /// <summary>
        /// Despite its name, each stat here is its own statlist element directly under
        /// statsOfResource, and the statList wrapper class is not used.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("statlist")]
        public stat[] statlist {
            get {
                return this.statlistField;
            }
            set {
                this.statlistField = value;
            }
        }
    }
}
