namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LBPoolHealthCheck", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LBPoolHealthCheckType : VCloudExtensibleType {
        
        private string healthThresholdField;
        
        private string intervalField;
        
        private string modeField;
        
        private string timeoutField;
        
        private string unhealthThresholdField;
        
        private string uriField;
        
        public string HealthThreshold {
            get {
                return this.healthThresholdField;
            }
            set {
                this.healthThresholdField = value;
            }
        }
        
        public string Interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public string Timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        public string UnhealthThreshold {
            get {
                return this.unhealthThresholdField;
            }
            set {
                this.unhealthThresholdField = value;
            }
        }
        
        public string Uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }
    }
}
