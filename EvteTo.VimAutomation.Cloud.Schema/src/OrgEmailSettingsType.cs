namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgEmailSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgEmailSettingsType : ResourceType {
        
        private string[] alertEmailToField;
        
        private string defaultSubjectPrefixField;
        
        private string fromEmailAddressField;
        
        private bool isAlertEmailToAllAdminsField;
        
        private bool isDefaultOrgEmailField;
        
        private bool isDefaultSmtpServerField;
        
        private SmtpServerSettingsType smtpServerSettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute("AlertEmailTo")]
        public string[] AlertEmailTo {
            get {
                return this.alertEmailToField;
            }
            set {
                this.alertEmailToField = value;
            }
        }
        
        public string DefaultSubjectPrefix {
            get {
                return this.defaultSubjectPrefixField;
            }
            set {
                this.defaultSubjectPrefixField = value;
            }
        }
        
        public string FromEmailAddress {
            get {
                return this.fromEmailAddressField;
            }
            set {
                this.fromEmailAddressField = value;
            }
        }
        
        public bool IsAlertEmailToAllAdmins {
            get {
                return this.isAlertEmailToAllAdminsField;
            }
            set {
                this.isAlertEmailToAllAdminsField = value;
            }
        }
        
        public bool IsDefaultOrgEmail {
            get {
                return this.isDefaultOrgEmailField;
            }
            set {
                this.isDefaultOrgEmailField = value;
            }
        }
        
        public bool IsDefaultSmtpServer {
            get {
                return this.isDefaultSmtpServerField;
            }
            set {
                this.isDefaultSmtpServerField = value;
            }
        }
        
        public SmtpServerSettingsType SmtpServerSettings {
            get {
                return this.smtpServerSettingsField;
            }
            set {
                this.smtpServerSettingsField = value;
            }
        }
    }
}
