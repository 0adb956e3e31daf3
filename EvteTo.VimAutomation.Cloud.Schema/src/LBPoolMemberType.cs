namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LBPoolMember", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LBPoolMemberType : VCloudExtensibleType {
        
        private string ipAddressField;
        
        private LBPoolServicePortType[] servicePortField;
        
        private string weightField;
        
        public string IpAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ServicePort")]
        public LBPoolServicePortType[] ServicePort {
            get {
                return this.servicePortField;
            }
            set {
                this.servicePortField = value;
            }
        }
        
        public string Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
    }
}
