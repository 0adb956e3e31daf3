namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("RootComputeCapacity", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class RootComputeCapacityType : VCloudExtensibleType {
        
        private ProviderVdcCapacityType cpuField;
        
        private ProviderVdcCapacityType memoryField;
        
        public ProviderVdcCapacityType Cpu {
            get {
                return this.cpuField;
            }
            set {
                this.cpuField = value;
            }
        }
        
        public ProviderVdcCapacityType Memory {
            get {
                return this.memoryField;
            }
            set {
                this.memoryField = value;
            }
        }
    }
}
