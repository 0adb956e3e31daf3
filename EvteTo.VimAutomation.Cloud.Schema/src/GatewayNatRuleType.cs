namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayNatRule", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayNatRuleType : VCloudExtensibleType {
        
        private string icmpSubTypeField;
        
        private ReferenceType interfaceField;
        
        private string originalIpField;
        
        private string originalPortField;
        
        private string protocolField;
        
        private string translatedIpField;
        
        private string translatedPortField;
        
        public string IcmpSubType {
            get {
                return this.icmpSubTypeField;
            }
            set {
                this.icmpSubTypeField = value;
            }
        }
        
        public ReferenceType Interface {
            get {
                return this.interfaceField;
            }
            set {
                this.interfaceField = value;
            }
        }
        
        public string OriginalIp {
            get {
                return this.originalIpField;
            }
            set {
                this.originalIpField = value;
            }
        }
        
        public string OriginalPort {
            get {
                return this.originalPortField;
            }
            set {
                this.originalPortField = value;
            }
        }
        
        public string Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        public string TranslatedIp {
            get {
                return this.translatedIpField;
            }
            set {
                this.translatedIpField = value;
            }
        }
        
        public string TranslatedPort {
            get {
                return this.translatedPortField;
            }
            set {
                this.translatedPortField = value;
            }
        }
    }
}
