namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("RegisterVAppParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class RegisterVAppParamsType : ParamsType {
        
        private ExternalNatIpMapTypeEntry[] externalNatIpMapField;
        
        private NicIpMapTypeEntry[] nicIpMapField;
        
        private string ovfField;
        
        private OvfToVdcNetworkMapTypeEntry[] ovfToVdcNetworkMapField;
        
        private VsToVmxMapTypeEntry[] vsToVmxMapField;
        
        [System.Xml.Serialization.XmlElementAttribute("ExternalNatIpMap")]
        public ExternalNatIpMapTypeEntry[] ExternalNatIpMap {
            get {
                return this.externalNatIpMapField;
            }
            set {
                this.externalNatIpMapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NicIpMap")]
        public NicIpMapTypeEntry[] NicIpMap {
            get {
                return this.nicIpMapField;
            }
            set {
                this.nicIpMapField = value;
            }
        }
        
        public string Ovf {
            get {
                return this.ovfField;
            }
            set {
                this.ovfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OvfToVdcNetworkMap")]
        public OvfToVdcNetworkMapTypeEntry[] OvfToVdcNetworkMap {
            get {
                return this.ovfToVdcNetworkMapField;
            }
            set {
                this.ovfToVdcNetworkMapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VsToVmxMap")]
        public VsToVmxMapTypeEntry[] VsToVmxMap {
            get {
                return this.vsToVmxMapField;
            }
            set {
                this.vsToVmxMapField = value;
            }
        }
    }
}
