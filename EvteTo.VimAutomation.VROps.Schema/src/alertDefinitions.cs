/*
 * Wraps one alertDefinitions root read through XmlSerializer. It holds paging details in pageInfo,
 * a set of links elements and the alertdefinition items themselves, each as a plain stored
 * property.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertDefinitions", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertDefinitions {
        
        /// <summary>
        /// pageInfo is a single element, and it stays null when the input omits it.
        /// </summary>
        private pageInfo pageInfoField;
        
        private linkTag[] linksField;
        
        private alertDefinition[] alertdefinitionField;
        
        public pageInfo pageInfo {
            get {
                return this.pageInfoField;
            }
            set {
                this.pageInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public linkTag[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        /// <summary>
        /// Items appear as repeated alertdefinition elements directly under the root, in document
        /// order. The array may be null when none were read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("alertdefinition")]
        public alertDefinition[] alertdefinition {
            get {
                return this.alertdefinitionField;
            }
            set {
                this.alertdefinitionField = value;
            }
        }
    }
}
