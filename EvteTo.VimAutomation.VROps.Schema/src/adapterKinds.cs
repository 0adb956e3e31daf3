/*
 * Maps an adapterKinds XML root to a .NET object for XmlSerializer, so its repeated adapterkind
 * child elements are held together in a single array.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("adapterKinds", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class adapterKinds {
        
        private adapterKind[] adapterkindField;
        
        /// <summary>
        /// Each adapterkind element sits directly under the root with no wrapper element. The
        /// backing field starts null, so the array may be null and should be checked before
        /// iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adapterkind")]
        public adapterKind[] adapterkind {
            get {
                return this.adapterkindField;
            }
            set {
                this.adapterkindField = value;
            }
        }
    }
}
