namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class ExternalNatIpMapTypeEntry {
        
        private string sourceNatIpField;
        
        private string destinationNatIpField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceNatIp {
            get {
                return this.sourceNatIpField;
            }
            set {
                this.sourceNatIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string destinationNatIp {
            get {
                return this.destinationNatIpField;
            }
            set {
                this.destinationNatIpField = value;
            }
        }
    }
}
