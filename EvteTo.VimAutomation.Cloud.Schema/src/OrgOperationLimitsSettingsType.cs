namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgOperationLimitsSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgOperationLimitsSettingsType : ResourceType {
        
        private int consolesPerVmLimitField;
        
        private bool consolesPerVmLimitFieldSpecified;
        
        private int operationsPerOrgField;
        
        private bool operationsPerOrgFieldSpecified;
        
        private int operationsPerUserField;
        
        private bool operationsPerUserFieldSpecified;
        
        public int ConsolesPerVmLimit {
            get {
                return this.consolesPerVmLimitField;
            }
            set {
                this.consolesPerVmLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConsolesPerVmLimitSpecified {
            get {
                return this.consolesPerVmLimitFieldSpecified;
            }
            set {
                this.consolesPerVmLimitFieldSpecified = value;
            }
        }
        
        public int OperationsPerOrg {
            get {
                return this.operationsPerOrgField;
            }
            set {
                this.operationsPerOrgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationsPerOrgSpecified {
            get {
                return this.operationsPerOrgFieldSpecified;
            }
            set {
                this.operationsPerOrgFieldSpecified = value;
            }
        }
        
        public int OperationsPerUser {
            get {
                return this.operationsPerUserField;
            }
            set {
                this.operationsPerUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationsPerUserSpecified {
            get {
                return this.operationsPerUserFieldSpecified;
            }
            set {
                this.operationsPerUserFieldSpecified = value;
            }
        }
    }
}
