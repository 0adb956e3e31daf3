/*
 * Lists credentials as a flat run of credentialInstance child elements under one
 * credentialInstances root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("credentialInstances", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class credentialInstances {
        
        private credentialInstance[] credentialInstanceField;
        
        /// <summary>
        /// No wrapper element sits between the root and the items. With no items, the array may be
        /// null, so check before looping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("credentialInstance")]
        public credentialInstance[] credentialInstance {
            get {
                return this.credentialInstanceField;
            }
            set {
                this.credentialInstanceField = value;
            }
        }
    }
}
