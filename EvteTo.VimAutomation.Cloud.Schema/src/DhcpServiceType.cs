namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("DhcpService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class DhcpServiceType : NetworkServiceType {
        
        private int defaultLeaseTimeField;
        
        private bool defaultLeaseTimeFieldSpecified;
        
        private string domainNameField;
        
        private IpRangeType ipRangeField;
        
        private int maxLeaseTimeField;
        
        private bool maxLeaseTimeFieldSpecified;
        
        private string primaryNameServerField;
        
        private string routerIpField;
        
        private string secondaryNameServerField;
        
        private string subMaskField;
        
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
        
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        public IpRangeType IpRange {
            get {
                return this.ipRangeField;
            }
            set {
                this.ipRangeField = value;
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
        
        public string PrimaryNameServer {
            get {
                return this.primaryNameServerField;
            }
            set {
                this.primaryNameServerField = value;
            }
        }
        
        public string RouterIp {
            get {
                return this.routerIpField;
            }
            set {
                this.routerIpField = value;
            }
        }
        
        public string SecondaryNameServer {
            get {
                return this.secondaryNameServerField;
            }
            set {
                this.secondaryNameServerField = value;
            }
        }
        
        public string SubMask {
            get {
                return this.subMaskField;
            }
            set {
                this.subMaskField = value;
            }
        }
    }
}
