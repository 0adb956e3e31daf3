namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CustomOrgLdapSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class CustomOrgLdapSettingsType : VCloudExtensibleType {
        
        private string authenticationMechanismField;
        
        private string connectorTypeField;
        
        private OrgLdapGroupAttributesType groupAttributesField;
        
        private string groupSearchBaseField;
        
        private string hostNameField;
        
        private bool isGroupSearchBaseEnabledField;
        
        private bool isSslField;
        
        private bool isSslFieldSpecified;
        
        private bool isSslAcceptAllField;
        
        private bool isSslAcceptAllFieldSpecified;
        
        private string passwordField;
        
        private int portField;
        
        private string realmField;
        
        private string searchBaseField;
        
        private bool useExternalKerberosField;
        
        private bool useExternalKerberosFieldSpecified;
        
        private OrgLdapUserAttributesType userAttributesField;
        
        private string userNameField;
        
        public string AuthenticationMechanism {
            get {
                return this.authenticationMechanismField;
            }
            set {
                this.authenticationMechanismField = value;
            }
        }
        
        public string ConnectorType {
            get {
                return this.connectorTypeField;
            }
            set {
                this.connectorTypeField = value;
            }
        }
        
        public OrgLdapGroupAttributesType GroupAttributes {
            get {
                return this.groupAttributesField;
            }
            set {
                this.groupAttributesField = value;
            }
        }
        
        public string GroupSearchBase {
            get {
                return this.groupSearchBaseField;
            }
            set {
                this.groupSearchBaseField = value;
            }
        }
        
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        public bool IsGroupSearchBaseEnabled {
            get {
                return this.isGroupSearchBaseEnabledField;
            }
            set {
                this.isGroupSearchBaseEnabledField = value;
            }
        }
        
        public bool IsSsl {
            get {
                return this.isSslField;
            }
            set {
                this.isSslField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSslSpecified {
            get {
                return this.isSslFieldSpecified;
            }
            set {
                this.isSslFieldSpecified = value;
            }
        }
        
        public bool IsSslAcceptAll {
            get {
                return this.isSslAcceptAllField;
            }
            set {
                this.isSslAcceptAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSslAcceptAllSpecified {
            get {
                return this.isSslAcceptAllFieldSpecified;
            }
            set {
                this.isSslAcceptAllFieldSpecified = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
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
        
        public string Realm {
            get {
                return this.realmField;
            }
            set {
                this.realmField = value;
            }
        }
        
        public string SearchBase {
            get {
                return this.searchBaseField;
            }
            set {
                this.searchBaseField = value;
            }
        }
        
        public bool UseExternalKerberos {
            get {
                return this.useExternalKerberosField;
            }
            set {
                this.useExternalKerberosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseExternalKerberosSpecified {
            get {
                return this.useExternalKerberosFieldSpecified;
            }
            set {
                this.useExternalKerberosFieldSpecified = value;
            }
        }
        
        public OrgLdapUserAttributesType UserAttributes {
            get {
                return this.userAttributesField;
            }
            set {
                this.userAttributesField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
