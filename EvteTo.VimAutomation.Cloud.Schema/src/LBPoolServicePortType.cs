namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LBPoolServicePort", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LBPoolServicePortType : VCloudExtensibleType {
        
        private string algorithmField;
        
        private LBPoolHealthCheckType[] healthCheckField;
        
        private string healthCheckPortField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private string portField;
        
        private string protocolField;
        
        public string Algorithm {
            get {
                return this.algorithmField;
            }
            set {
                this.algorithmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HealthCheck")]
        public LBPoolHealthCheckType[] HealthCheck {
            get {
                return this.healthCheckField;
            }
            set {
                this.healthCheckField = value;
            }
        }
        
        public string HealthCheckPort {
            get {
                return this.healthCheckPortField;
            }
            set {
                this.healthCheckPortField = value;
            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        public string Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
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
    }
}
