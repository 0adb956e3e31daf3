namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class FirewallRuleTypeProtocols {
        
        private bool tcpField;
        
        private bool tcpFieldSpecified;
        
        private bool udpField;
        
        private bool udpFieldSpecified;
        
        private bool icmpField;
        
        private bool icmpFieldSpecified;
        
        private bool anyField;
        
        private bool anyFieldSpecified;
        
        private string otherField;
        
        public bool Tcp {
            get {
                return this.tcpField;
            }
            set {
                this.tcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TcpSpecified {
            get {
                return this.tcpFieldSpecified;
            }
            set {
                this.tcpFieldSpecified = value;
            }
        }
        
        public bool Udp {
            get {
                return this.udpField;
            }
            set {
                this.udpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UdpSpecified {
            get {
                return this.udpFieldSpecified;
            }
            set {
                this.udpFieldSpecified = value;
            }
        }
        
        public bool Icmp {
            get {
                return this.icmpField;
            }
            set {
                this.icmpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IcmpSpecified {
            get {
                return this.icmpFieldSpecified;
            }
            set {
                this.icmpFieldSpecified = value;
            }
        }
        
        public bool Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get {
                return this.anyFieldSpecified;
            }
            set {
                this.anyFieldSpecified = value;
            }
        }
        
        public string Other {
            get {
                return this.otherField;
            }
            set {
                this.otherField = value;
            }
        }
    }
}
