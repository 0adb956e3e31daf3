namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LicensingVirtualMachine", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class LicensingVirtualMachineType {
        
        private int cpuField;
        
        private int memoryField;
        
        private VimObjectRefType vimObjectRefField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpu {
            get {
                return this.cpuField;
            }
            set {
                this.cpuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int memory {
            get {
                return this.memoryField;
            }
            set {
                this.memoryField = value;
            }
        }
        
        public VimObjectRefType VimObjectRef {
            get {
                return this.vimObjectRefField;
            }
            set {
                this.vimObjectRefField = value;
            }
        }
    }
}
