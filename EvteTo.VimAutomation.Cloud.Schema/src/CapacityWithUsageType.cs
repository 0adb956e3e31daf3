namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CapacityWithUsage", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class CapacityWithUsageType : CapacityType {
        
        private long overheadField;
        
        private bool overheadFieldSpecified;
        
        private long reservedField;
        
        private bool reservedFieldSpecified;
        
        private long usedField;
        
        private bool usedFieldSpecified;
        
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
