namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GuestCustomizationSection", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GuestCustomizationSectionType : Section_Type {
        
        private int adminAutoLogonCountField;
        
        private bool adminAutoLogonCountFieldSpecified;
        
        private bool adminAutoLogonEnabledField;
        
        private bool adminAutoLogonEnabledFieldSpecified;
        
        private string adminPasswordField;
        
        private bool adminPasswordAutoField;
        
        private bool adminPasswordAutoFieldSpecified;
        
        private bool adminPasswordEnabledField;
        
        private bool adminPasswordEnabledFieldSpecified;
        
        private System.Xml.XmlElement[] anyField;
        
        private bool changeSidField;
        
        private bool changeSidFieldSpecified;
        
        private string computerNameField;
        
        private string customizationScriptField;
        
        private string domainNameField;
        
        private string domainUserNameField;
        
        private string domainUserPasswordField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private bool joinDomainEnabledField;
        
        private bool joinDomainEnabledFieldSpecified;
        
        private string machineObjectOUField;
        
        private bool resetPasswordRequiredField;
        
        private bool resetPasswordRequiredFieldSpecified;
        
        private bool useOrgSettingsField;
        
        private bool useOrgSettingsFieldSpecified;
        
        private string virtualMachineIdField;
        
        private string hrefField;
        
        private LinkType[] linkField;
        
        private string typeField;
        
        public int AdminAutoLogonCount {
            get {
                return this.adminAutoLogonCountField;
            }
            set {
                this.adminAutoLogonCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdminAutoLogonCountSpecified {
            get {
                return this.adminAutoLogonCountFieldSpecified;
            }
            set {
                this.adminAutoLogonCountFieldSpecified = value;
            }
        }
        
        public bool AdminAutoLogonEnabled {
            get {
                return this.adminAutoLogonEnabledField;
            }
            set {
                this.adminAutoLogonEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdminAutoLogonEnabledSpecified {
            get {
                return this.adminAutoLogonEnabledFieldSpecified;
            }
            set {
                this.adminAutoLogonEnabledFieldSpecified = value;
            }
        }
        
        public string AdminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }
        
        public bool AdminPasswordAuto {
            get {
                return this.adminPasswordAutoField;
            }
            set {
                this.adminPasswordAutoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdminPasswordAutoSpecified {
            get {
                return this.adminPasswordAutoFieldSpecified;
            }
            set {
                this.adminPasswordAutoFieldSpecified = value;
            }
        }
        
        public bool AdminPasswordEnabled {
            get {
                return this.adminPasswordEnabledField;
            }
            set {
                this.adminPasswordEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdminPasswordEnabledSpecified {
            get {
                return this.adminPasswordEnabledFieldSpecified;
            }
            set {
                this.adminPasswordEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public bool ChangeSid {
            get {
                return this.changeSidField;
            }
            set {
                this.changeSidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChangeSidSpecified {
            get {
                return this.changeSidFieldSpecified;
            }
            set {
                this.changeSidFieldSpecified = value;
            }
        }
        
        public string ComputerName {
            get {
                return this.computerNameField;
            }
            set {
                this.computerNameField = value;
            }
        }
        
        public string CustomizationScript {
            get {
                return this.customizationScriptField;
            }
            set {
                this.customizationScriptField = value;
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
        
        public string DomainUserName {
            get {
                return this.domainUserNameField;
            }
            set {
                this.domainUserNameField = value;
            }
        }
        
        public string DomainUserPassword {
            get {
                return this.domainUserPasswordField;
            }
            set {
                this.domainUserPasswordField = value;
            }
        }
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public bool JoinDomainEnabled {
            get {
                return this.joinDomainEnabledField;
            }
            set {
                this.joinDomainEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JoinDomainEnabledSpecified {
            get {
                return this.joinDomainEnabledFieldSpecified;
            }
            set {
                this.joinDomainEnabledFieldSpecified = value;
            }
        }
        
        public string MachineObjectOU {
            get {
                return this.machineObjectOUField;
            }
            set {
                this.machineObjectOUField = value;
            }
        }
        
        public bool ResetPasswordRequired {
            get {
                return this.resetPasswordRequiredField;
            }
            set {
                this.resetPasswordRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResetPasswordRequiredSpecified {
            get {
                return this.resetPasswordRequiredFieldSpecified;
            }
            set {
                this.resetPasswordRequiredFieldSpecified = value;
            }
        }
        
        public bool UseOrgSettings {
            get {
                return this.useOrgSettingsField;
            }
            set {
                this.useOrgSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseOrgSettingsSpecified {
            get {
                return this.useOrgSettingsFieldSpecified;
            }
            set {
                this.useOrgSettingsFieldSpecified = value;
            }
        }
        
        public string VirtualMachineId {
            get {
                return this.virtualMachineIdField;
            }
            set {
                this.virtualMachineIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Link")]
        public LinkType[] Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
