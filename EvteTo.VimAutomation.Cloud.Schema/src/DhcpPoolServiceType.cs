namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("DhcpPoolService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class DhcpPoolServiceType : VCloudExtensibleType {
        
        private int defaultLeaseTimeField;
        
        private bool defaultLeaseTimeFieldSpecified;
        
        private string highIpAddressField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private string lowIpAddressField;
        
        private int maxLeaseTimeField;
        
        private bool maxLeaseTimeFieldSpecified;
        
        private ReferenceType networkField;
        
        public int DefaultLeaseTime {
            get {
                return this.defaultLeaseTimeField;
            }
            set {
                this.defaultLeaseTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultLeaseTimeSpecified {
            get {
                return this.defaultLeaseTimeFieldSpecified;
            }
            set {
                this.defaultLeaseTimeFieldSpecified = value;
            }
        }
        
        public string HighIpAddress {
            get {
                return this.highIpAddressField;
            }
            set {
                this.highIpAddressField = value;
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
        
        public string LowIpAddress {
            get {
                return this.lowIpAddressField;
            }
            set {
                this.lowIpAddressField = value;
            }
        }
        
        public int MaxLeaseTime {
            get {
                return this.maxLeaseTimeField;
            }
            set {
                this.maxLeaseTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxLeaseTimeSpecified {
            get {
                return this.maxLeaseTimeFieldSpecified;
            }
            set {
                this.maxLeaseTimeFieldSpecified = value;
            }
        }
        
        public ReferenceType Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
    }
}
