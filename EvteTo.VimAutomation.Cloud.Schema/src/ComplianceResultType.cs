namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ComplianceResult", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ComplianceResultType : VCloudExtensibleType {
        
        private string complianceStatusField;
        
        private string complianceStatusMessageField;
        
        private System.DateTime complianceCheckTimeField;
        
        private bool complianceCheckTimeFieldSpecified;
        
        public string ComplianceStatus {
            get {
                return this.complianceStatusField;
            }
            set {
                this.complianceStatusField = value;
            }
        }
        
        public string ComplianceStatusMessage {
            get {
                return this.complianceStatusMessageField;
            }
            set {
                this.complianceStatusMessageField = value;
            }
        }
        
        public System.DateTime ComplianceCheckTime {
            get {
                return this.complianceCheckTimeField;
            }
            set {
                this.complianceCheckTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ComplianceCheckTimeSpecified {
            get {
                return this.complianceCheckTimeFieldSpecified;
            }
            set {
                this.complianceCheckTimeFieldSpecified = value;
            }
        }
    }
}
