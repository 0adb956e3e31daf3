namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgPasswordPolicySettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgPasswordPolicySettingsType : ResourceType {
        
        private bool accountLockoutEnabledField;
        
        private int accountLockoutIntervalMinutesField;
        
        private int invalidLoginsBeforeLockoutField;
        
        public bool AccountLockoutEnabled {
            get {
                return this.accountLockoutEnabledField;
            }
            set {
                this.accountLockoutEnabledField = value;
            }
        }
        
        public int AccountLockoutIntervalMinutes {
            get {
                return this.accountLockoutIntervalMinutesField;
            }
            set {
                this.accountLockoutIntervalMinutesField = value;
            }
        }
        
        public int InvalidLoginsBeforeLockout {
            get {
                return this.invalidLoginsBeforeLockoutField;
            }
            set {
                this.invalidLoginsBeforeLockoutField = value;
            }
        }
    }
}
