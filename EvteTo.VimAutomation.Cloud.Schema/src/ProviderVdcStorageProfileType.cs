namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcStorageProfile", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMWProviderVdcStorageProfileType))]
    public class ProviderVdcStorageProfileType : EntityType {
        
        private double capacityTotalField;
        
        private bool capacityTotalFieldSpecified;
        
        private double capacityUsedField;
        
        private bool capacityUsedFieldSpecified;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string unitsField;
        
        public double CapacityTotal {
            get {
                return this.capacityTotalField;
            }
            set {
                this.capacityTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacityTotalSpecified {
            get {
                return this.capacityTotalFieldSpecified;
            }
            set {
                this.capacityTotalFieldSpecified = value;
            }
        }
        
        public double CapacityUsed {
            get {
                return this.capacityUsedField;
            }
            set {
                this.capacityUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacityUsedSpecified {
            get {
                return this.capacityUsedFieldSpecified;
            }
            set {
                this.capacityUsedFieldSpecified = value;
            }
        }
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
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
    }
}
