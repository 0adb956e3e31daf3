namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LoadBalancerVirtualServer", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LoadBalancerVirtualServerType : VCloudExtensibleType {
        
        private string descriptionField;
        
        private ReferenceType interfaceField;
        
        private string ipAddressField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private VendorTemplateType[] loadBalancerTemplatesField;
        
        private bool loggingField;
        
        private bool loggingFieldSpecified;
        
        private string nameField;
        
        private string poolField;
        
        private LBVirtualServerServiceProfileType[] serviceProfileField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public ReferenceType Interface {
            get {
                return this.interfaceField;
            }
            set {
                this.interfaceField = value;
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
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LoadBalancerTemplates")]
        public VendorTemplateType[] LoadBalancerTemplates {
            get {
                return this.loadBalancerTemplatesField;
            }
            set {
                this.loadBalancerTemplatesField = value;
            }
        }
        
        public bool Logging {
            get {
                return this.loggingField;
            }
            set {
                this.loggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoggingSpecified {
            get {
                return this.loggingFieldSpecified;
            }
            set {
                this.loggingFieldSpecified = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ServiceProfile")]
        public LBVirtualServerServiceProfileType[] ServiceProfile {
            get {
                return this.serviceProfileField;
            }
            set {
                this.serviceProfileField = value;
            }
        }
    }
}
