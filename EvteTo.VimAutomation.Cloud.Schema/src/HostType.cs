namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Host", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class HostType : EntityType {
        
        private bool availableField;
        
        private bool busyField;
        
        private long cpuTotalField;
        
        private string cpuTypeField;
        
        private bool enabledField;
        
        private bool enableHostForHostSpanningField;
        
        private string hostOsNameField;
        
        private string hostOsVersionField;
        
        private double memTotalField;
        
        private double memUsedField;
        
        private int numOfCpusLogicalField;
        
        private int numOfCpusPackagesField;
        
        private bool readyField;
        
        private string systemMessagesField;
        
        private string vimPropertyPageUrlField;
        
        private string vmMoRefField;
        
        public bool Available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        public bool Busy {
            get {
                return this.busyField;
            }
            set {
                this.busyField = value;
            }
        }
        
        public long CpuTotal {
            get {
                return this.cpuTotalField;
            }
            set {
                this.cpuTotalField = value;
            }
        }
        
        public string CpuType {
            get {
                return this.cpuTypeField;
            }
            set {
                this.cpuTypeField = value;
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
        
        public bool EnableHostForHostSpanning {
            get {
                return this.enableHostForHostSpanningField;
            }
            set {
                this.enableHostForHostSpanningField = value;
            }
        }
        
        public string HostOsName {
            get {
                return this.hostOsNameField;
            }
            set {
                this.hostOsNameField = value;
            }
        }
        
        public string HostOsVersion {
            get {
                return this.hostOsVersionField;
            }
            set {
                this.hostOsVersionField = value;
            }
        }
        
        public double MemTotal {
            get {
                return this.memTotalField;
            }
            set {
                this.memTotalField = value;
            }
        }
        
        public double MemUsed {
            get {
                return this.memUsedField;
            }
            set {
                this.memUsedField = value;
            }
        }
        
        public int NumOfCpusLogical {
            get {
                return this.numOfCpusLogicalField;
            }
            set {
                this.numOfCpusLogicalField = value;
            }
        }
        
        public int NumOfCpusPackages {
            get {
                return this.numOfCpusPackagesField;
            }
            set {
                this.numOfCpusPackagesField = value;
            }
        }
        
        public bool Ready {
            get {
                return this.readyField;
            }
            set {
                this.readyField = value;
            }
        }
        
        public string SystemMessages {
            get {
                return this.systemMessagesField;
            }
            set {
                this.systemMessagesField = value;
            }
        }
        
        public string VimPropertyPageUrl {
            get {
                return this.vimPropertyPageUrlField;
            }
            set {
                this.vimPropertyPageUrlField = value;
            }
        }
        
        public string VmMoRef {
            get {
                return this.vmMoRefField;
            }
            set {
                this.vmMoRefField = value;
            }
        }
    }
}
