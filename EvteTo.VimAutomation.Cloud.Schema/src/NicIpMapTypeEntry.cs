namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class NicIpMapTypeEntry {
        
        private string sourceNicIpField;
        
        private string destinationNicIpField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceNicIp {
            get {
                return this.sourceNicIpField;
            }
            set {
                this.sourceNicIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string destinationNicIp {
            get {
                return this.destinationNicIpField;
            }
            set {
                this.destinationNicIpField = value;
            }
        }
    }
}
