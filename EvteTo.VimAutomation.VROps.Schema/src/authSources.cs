/*
 * A root wrapper holding a list of authSource items.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("authSources", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class authSources {
        
        /// <summary>
        /// The child element name is source, so children named authSource would not fill this
        /// array.
        /// </summary>
        private authSource[] sourceField;
        
        [System.Xml.Serialization.XmlElementAttribute("source")]
        public authSource[] source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
    }
}
