namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ImportVmIntoExistingVAppParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ImportVmIntoExistingVAppParamsType : ParamsType {
        
        private string computerNameField;
        
        private bool sourceMoveField;
        
        private bool sourceMoveFieldSpecified;
        
        private ReferenceType vAppField;
        
        private string vmMoRefField;
        
        private string vmNameField;
        
        public string ComputerName {
            get {
                return this.computerNameField;
            }
            set {
                this.computerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool sourceMove {
            get {
                return this.sourceMoveField;
            }
            set {
                this.sourceMoveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceMoveSpecified {
            get {
                return this.sourceMoveFieldSpecified;
            }
            set {
                this.sourceMoveFieldSpecified = value;
            }
        }
        
        public ReferenceType VApp {
            get {
                return this.vAppField;
            }
            set {
                this.vAppField = value;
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
        
        public string VmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
    }
}
