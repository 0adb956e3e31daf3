namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("IpRange", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class IpRangeType : VCloudExtensibleType {
        
        private string startAddressField;
        
        private string endAddressField;
        
        public string StartAddress {
            get {
                return this.startAddressField;
            }
            set {
                this.startAddressField = value;
            }
        }
        
        public string EndAddress {
            get {
                return this.endAddressField;
            }
            set {
                this.endAddressField = value;
            }
        }
    }
}
