namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("FirewallService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class FirewallServiceType : NetworkServiceType {
        
        private string defaultActionField;
        
        private FirewallRuleType[] firewallRuleField;
        
        private bool logDefaultActionField;
        
        private bool logDefaultActionFieldSpecified;
        
        public string DefaultAction {
            get {
                return this.defaultActionField;
            }
            set {
                this.defaultActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FirewallRule")]
        public FirewallRuleType[] FirewallRule {
            get {
                return this.firewallRuleField;
            }
            set {
                this.firewallRuleField = value;
            }
        }
        
        public bool LogDefaultAction {
            get {
                return this.logDefaultActionField;
            }
            set {
                this.logDefaultActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDefaultActionSpecified {
            get {
                return this.logDefaultActionFieldSpecified;
            }
            set {
                this.logDefaultActionFieldSpecified = value;
            }
        }
    }
}
