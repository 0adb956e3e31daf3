/*
 * Maps a resourceKinds XML document to an array of resourceKind objects and back through
 * XmlSerializer, with resourceKinds as the root element in the schema's namespace.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceKinds", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceKinds {
        
        private resourceKind[] resourcekindField;
        
        /// <summary>
        /// Each array item is its own resourcekind element directly under the root, with no wrapper
        /// element, and a null array writes no items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resourcekind")]
        public resourceKind[] resourcekind {
            get {
                return this.resourcekindField;
            }
            set {
                this.resourcekindField = value;
            }
        }
    }
}
