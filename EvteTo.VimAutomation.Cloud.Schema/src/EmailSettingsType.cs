namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("EmailSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class EmailSettingsType : ResourceType {
        
        private string alertEmailToField;
        
        private bool alertEmailToAllAdminsField;
        
        private string emailSubjectPrefixField;
        
        private string senderEmailAddressField;
        
        private SmtpSettingsType smtpSettingsField;
        
        public string AlertEmailTo {
            get {
                return this.alertEmailToField;
            }
            set {
                this.alertEmailToField = value;
            }
        }
        
        public bool AlertEmailToAllAdmins {
            get {
                return this.alertEmailToAllAdminsField;
            }
            set {
                this.alertEmailToAllAdminsField = value;
            }
        }
        
        public string EmailSubjectPrefix {
            get {
                return this.emailSubjectPrefixField;
            }
            set {
                this.emailSubjectPrefixField = value;
            }
        }
        
        public string SenderEmailAddress {
            get {
                return this.senderEmailAddressField;
            }
            set {
                this.senderEmailAddressField = value;
            }
        }
        
        public SmtpSettingsType SmtpSettings {
            get {
                return this.smtpSettingsField;
            }
            set {
                this.smtpSettingsField = value;
            }
        }
    }
}
