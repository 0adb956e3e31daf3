namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AllocatedIpAddress", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AllocatedIpAddressType : ResourceType {
        
        private string allocationTypeField;
        
        private string ipAddressField;
        
        private bool isDeployedField;
        
        private bool isDeployedFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string allocationType {
            get {
                return this.allocationTypeField;
            }
            set {
                this.allocationTypeField = value;
            }
        }
        
        public string IpAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isDeployed {
            get {
                return this.isDeployedField;
            }
            set {
                this.isDeployedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDeployedSpecified {
            get {
                return this.isDeployedFieldSpecified;
            }
            set {
                this.isDeployedFieldSpecified = value;
            }
        }
    }
}
