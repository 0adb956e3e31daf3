namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgSettingsType : ResourceType {
        
        private OrgEmailSettingsType orgEmailSettingsField;
        
        private OrgFederationSettingsType orgFederationSettingsField;
        
        private OrgGeneralSettingsType orgGeneralSettingsField;
        
        private OrgLdapSettingsType orgLdapSettingsField;
        
        private OrgOperationLimitsSettingsType orgOperationLimitsSettingsField;
        
        private OrgPasswordPolicySettingsType orgPasswordPolicySettingsField;
        
        private OrgLeaseSettingsType vAppLeaseSettingsField;
        
        private OrgVAppTemplateLeaseSettingsType vAppTemplateLeaseSettingsField;
        
        public OrgEmailSettingsType OrgEmailSettings {
            get {
                return this.orgEmailSettingsField;
            }
            set {
                this.orgEmailSettingsField = value;
            }
        }
        
        public OrgFederationSettingsType OrgFederationSettings {
            get {
                return this.orgFederationSettingsField;
            }
            set {
                this.orgFederationSettingsField = value;
            }
        }
        
        public OrgGeneralSettingsType OrgGeneralSettings {
            get {
                return this.orgGeneralSettingsField;
            }
            set {
                this.orgGeneralSettingsField = value;
            }
        }
        
        public OrgLdapSettingsType OrgLdapSettings {
            get {
                return this.orgLdapSettingsField;
            }
            set {
                this.orgLdapSettingsField = value;
            }
        }
        
        public OrgOperationLimitsSettingsType OrgOperationLimitsSettings {
            get {
                return this.orgOperationLimitsSettingsField;
            }
            set {
                this.orgOperationLimitsSettingsField = value;
            }
        }
        
        public OrgPasswordPolicySettingsType OrgPasswordPolicySettings {
            get {
                return this.orgPasswordPolicySettingsField;
            }
            set {
                this.orgPasswordPolicySettingsField = value;
            }
        }
        
        public OrgLeaseSettingsType VAppLeaseSettings {
            get {
                return this.vAppLeaseSettingsField;
            }
            set {
                this.vAppLeaseSettingsField = value;
            }
        }
        
        public OrgVAppTemplateLeaseSettingsType VAppTemplateLeaseSettings {
            get {
                return this.vAppTemplateLeaseSettingsField;
            }
            set {
                this.vAppTemplateLeaseSettingsField = value;
            }
        }
    }
}
