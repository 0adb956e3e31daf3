namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("FirewallRule", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class FirewallRuleType : VCloudExtensibleType {
        
        private string descriptionField;
        
        private string destinationPortRangeField;
        
        private string directionField;
        
        private bool enableLoggingField;
        
        private bool enableLoggingFieldSpecified;
        
        private string icmpSubTypeField;
        
        private string idField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private object itemField;
        
        private object item1Field;
        
        private bool matchOnTranslateField;
        
        private bool matchOnTranslateFieldSpecified;
        
        private string policyField;
        
        private int portField;
        
        private bool portFieldSpecified;
        
        private FirewallRuleTypeProtocols protocolsField;
        
        private int sourcePortField;
        
        private bool sourcePortFieldSpecified;
        
        private string sourcePortRangeField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string DestinationPortRange {
            get {
                return this.destinationPortRangeField;
            }
            set {
                this.destinationPortRangeField = value;
            }
        }
        
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        public bool EnableLogging {
            get {
                return this.enableLoggingField;
            }
            set {
                this.enableLoggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableLoggingSpecified {
            get {
                return this.enableLoggingFieldSpecified;
            }
            set {
                this.enableLoggingFieldSpecified = value;
            }
        }
        
        public string IcmpSubType {
            get {
                return this.icmpSubTypeField;
            }
            set {
                this.icmpSubTypeField = value;
            }
        }
        
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("DestinationIp", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("DestinationVm", typeof(VmSelectionType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SourceIp", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("SourceVm", typeof(VmSelectionType))]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        public bool MatchOnTranslate {
            get {
                return this.matchOnTranslateField;
            }
            set {
                this.matchOnTranslateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MatchOnTranslateSpecified {
            get {
                return this.matchOnTranslateFieldSpecified;
            }
            set {
                this.matchOnTranslateFieldSpecified = value;
            }
        }
        
        public string Policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        public int Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PortSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }
        
        public FirewallRuleTypeProtocols Protocols {
            get {
                return this.protocolsField;
            }
            set {
                this.protocolsField = value;
            }
        }
        
        public int SourcePort {
            get {
                return this.sourcePortField;
            }
            set {
                this.sourcePortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourcePortSpecified {
            get {
                return this.sourcePortFieldSpecified;
            }
            set {
                this.sourcePortFieldSpecified = value;
            }
        }
        
        public string SourcePortRange {
            get {
                return this.sourcePortRangeField;
            }
            set {
                this.sourcePortRangeField = value;
            }
        }
    }
}
