namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcCapacity", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ProviderVdcCapacityType : VCloudExtensibleType {
        
        private long allocationField;
        
        private bool allocationFieldSpecified;
        
        private long overheadField;
        
        private bool overheadFieldSpecified;
        
        private long reservedField;
        
        private bool reservedFieldSpecified;
        
        private long totalField;
        
        private string unitsField;
        
        private long usedField;
        
        private bool usedFieldSpecified;
        
        public long Allocation {
            get {
                return this.allocationField;
            }
            set {
                this.allocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllocationSpecified {
            get {
                return this.allocationFieldSpecified;
            }
            set {
                this.allocationFieldSpecified = value;
            }
        }
        
        public long Overhead {
            get {
                return this.overheadField;
            }
            set {
                this.overheadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverheadSpecified {
            get {
                return this.overheadFieldSpecified;
            }
            set {
                this.overheadFieldSpecified = value;
            }
        }
        
        public long Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReservedSpecified {
            get {
                return this.reservedFieldSpecified;
            }
            set {
                this.reservedFieldSpecified = value;
            }
        }
        
        public long Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        public string Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        public long Used {
            get {
                return this.usedField;
            }
            set {
                this.usedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedSpecified {
            get {
                return this.usedFieldSpecified;
            }
            set {
                this.usedFieldSpecified = value;
            }
        }
    }
}
