namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LicenseMetricsInfo", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class LicenseMetricsInfoType : ResourceType {
        
        private long availablePhysicalMemoryField;
        
        private bool availablePhysicalMemoryFieldSpecified;
        
        private System.DateTime lastUpdateField;
        
        private bool lastUpdateFieldSpecified;
        
        private long physicalMemoryUsedField;
        
        private bool physicalMemoryUsedFieldSpecified;
        
        private int physicalSocketCountField;
        
        private bool physicalSocketCountFieldSpecified;
        
        private bool publishingToRemoteSitesField;
        
        private bool publishingToRemoteSitesFieldSpecified;
        
        private long runningVMsField;
        
        private bool runningVMsFieldSpecified;
        
        private bool subscribingToRemoteSitesField;
        
        private bool subscribingToRemoteSitesFieldSpecified;
        
        private long vCPUField;
        
        private bool vCPUFieldSpecified;
        
        private long vRAMField;
        
        private bool vRAMFieldSpecified;
        
        public long AvailablePhysicalMemory {
            get {
                return this.availablePhysicalMemoryField;
            }
            set {
                this.availablePhysicalMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailablePhysicalMemorySpecified {
            get {
                return this.availablePhysicalMemoryFieldSpecified;
            }
            set {
                this.availablePhysicalMemoryFieldSpecified = value;
            }
        }
        
        public System.DateTime LastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateSpecified {
            get {
                return this.lastUpdateFieldSpecified;
            }
            set {
                this.lastUpdateFieldSpecified = value;
            }
        }
        
        public long PhysicalMemoryUsed {
            get {
                return this.physicalMemoryUsedField;
            }
            set {
                this.physicalMemoryUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhysicalMemoryUsedSpecified {
            get {
                return this.physicalMemoryUsedFieldSpecified;
            }
            set {
                this.physicalMemoryUsedFieldSpecified = value;
            }
        }
        
        public int PhysicalSocketCount {
            get {
                return this.physicalSocketCountField;
            }
            set {
                this.physicalSocketCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhysicalSocketCountSpecified {
            get {
                return this.physicalSocketCountFieldSpecified;
            }
            set {
                this.physicalSocketCountFieldSpecified = value;
            }
        }
        
        public bool PublishingToRemoteSites {
            get {
                return this.publishingToRemoteSitesField;
            }
            set {
                this.publishingToRemoteSitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PublishingToRemoteSitesSpecified {
            get {
                return this.publishingToRemoteSitesFieldSpecified;
            }
            set {
                this.publishingToRemoteSitesFieldSpecified = value;
            }
        }
        
        public long RunningVMs {
            get {
                return this.runningVMsField;
            }
            set {
                this.runningVMsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RunningVMsSpecified {
            get {
                return this.runningVMsFieldSpecified;
            }
            set {
                this.runningVMsFieldSpecified = value;
            }
        }
        
        public bool SubscribingToRemoteSites {
            get {
                return this.subscribingToRemoteSitesField;
            }
            set {
                this.subscribingToRemoteSitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribingToRemoteSitesSpecified {
            get {
                return this.subscribingToRemoteSitesFieldSpecified;
            }
            set {
                this.subscribingToRemoteSitesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long vCPU {
            get {
                return this.vCPUField;
            }
            set {
                this.vCPUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vCPUSpecified {
            get {
                return this.vCPUFieldSpecified;
            }
            set {
                this.vCPUFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long vRAM {
            get {
                return this.vRAMField;
            }
            set {
                this.vRAMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vRAMSpecified {
            get {
                return this.vRAMFieldSpecified;
            }
            set {
                this.vRAMFieldSpecified = value;
            }
        }
    }
}
