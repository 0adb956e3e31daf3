namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class OvfToVdcNetworkMapTypeEntry {
        
        private string ovfNetworkField;
        
        private string vdcNetworkField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ovfNetwork {
            get {
                return this.ovfNetworkField;
            }
            set {
                this.ovfNetworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vdcNetwork {
            get {
                return this.vdcNetworkField;
            }
            set {
                this.vdcNetworkField = value;
            }
        }
    }
}
