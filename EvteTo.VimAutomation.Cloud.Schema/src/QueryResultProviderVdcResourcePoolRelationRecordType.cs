namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcResourcePoolRelationRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultProviderVdcResourcePoolRelationRecordType : QueryResultRecordType {
        
        private long cpuReservationAllocationMhzField;
        
        private bool cpuReservationAllocationMhzFieldSpecified;
        
        private long cpuReservationLimitMhzField;
        
        private bool cpuReservationLimitMhzFieldSpecified;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isPrimaryField;
        
        private bool isPrimaryFieldSpecified;
        
        private long memoryReservationAllocationMBField;
        
        private bool memoryReservationAllocationMBFieldSpecified;
        
        private long memoryReservationLimitMBField;
        
        private bool memoryReservationLimitMBFieldSpecified;
        
        private string nameField;
        
        private int numberOfVMsField;
        
        private bool numberOfVMsFieldSpecified;
        
        private string providerVdcField;
        
        private string resourcePoolMorefField;
        
        private string vcField;
        
        private string vcNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long cpuReservationAllocationMhz {
            get {
                return this.cpuReservationAllocationMhzField;
            }
            set {
                this.cpuReservationAllocationMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuReservationAllocationMhzSpecified {
            get {
                return this.cpuReservationAllocationMhzFieldSpecified;
            }
            set {
                this.cpuReservationAllocationMhzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long cpuReservationLimitMhz {
            get {
                return this.cpuReservationLimitMhzField;
            }
            set {
                this.cpuReservationLimitMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuReservationLimitMhzSpecified {
            get {
                return this.cpuReservationLimitMhzFieldSpecified;
            }
            set {
                this.cpuReservationLimitMhzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isPrimary {
            get {
                return this.isPrimaryField;
            }
            set {
                this.isPrimaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isPrimarySpecified {
            get {
                return this.isPrimaryFieldSpecified;
            }
            set {
                this.isPrimaryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long memoryReservationAllocationMB {
            get {
                return this.memoryReservationAllocationMBField;
            }
            set {
                this.memoryReservationAllocationMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryReservationAllocationMBSpecified {
            get {
                return this.memoryReservationAllocationMBFieldSpecified;
            }
            set {
                this.memoryReservationAllocationMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long memoryReservationLimitMB {
            get {
                return this.memoryReservationLimitMBField;
            }
            set {
                this.memoryReservationLimitMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryReservationLimitMBSpecified {
            get {
                return this.memoryReservationLimitMBFieldSpecified;
            }
            set {
                this.memoryReservationLimitMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfVMs {
            get {
                return this.numberOfVMsField;
            }
            set {
                this.numberOfVMsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfVMsSpecified {
            get {
                return this.numberOfVMsFieldSpecified;
            }
            set {
                this.numberOfVMsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string providerVdc {
            get {
                return this.providerVdcField;
            }
            set {
                this.providerVdcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resourcePoolMoref {
            get {
                return this.resourcePoolMorefField;
            }
            set {
                this.resourcePoolMorefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vc {
            get {
                return this.vcField;
            }
            set {
                this.vcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vcName {
            get {
                return this.vcNameField;
            }
            set {
                this.vcNameField = value;
            }
        }
    }
}
