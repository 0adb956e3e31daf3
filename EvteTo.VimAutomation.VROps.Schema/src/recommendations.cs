/*
 * Wraps an array of recommendation objects as repeated recommendation children of a
 * recommendations root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("recommendations", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class recommendations {
        
        private recommendation[] recommendationField;
        
        /// <summary>
        /// Items are written in array order with no wrapper element. Reading input with no
        /// recommendation children leaves the array null, not empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("recommendation")]
        public recommendation[] recommendation {
            get {
                return this.recommendationField;
            }
            set {
                this.recommendationField = value;
            }
        }
    }
}
