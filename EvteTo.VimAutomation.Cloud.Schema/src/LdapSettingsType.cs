namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LdapSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LdapSettingsType : ResourceType {
        
        private string authenticationMechanismField;
        
        private string connectorTypeField;
        
        private LdapGroupAttributesType groupAttributesField;
        
        private string groupSearchBaseField;
        
        private string hostNameField;
        
        private bool isGroupSearchBaseEnabledField;
        
        private bool isSslField;
        
        private bool isSslAcceptAllField;
        
        private int maxResultsField;
        
        private bool maxResultsFieldSpecified;
        
        private int maxUserGroupsField;
        
        private bool maxUserGroupsFieldSpecified;
        
        private bool pagedSearchDisabledField;
        
        private int pageSizeField;
        
        private bool pageSizeFieldSpecified;
        
        private string passwordField;
        
        private int portField;
        
        private string realmField;
        
        private string searchBaseField;
        
        private bool useExternalKerberosField;
        
        private LdapUserAttributesType userAttributesField;
        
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
        
        public LdapGroupAttributesType GroupAttributes {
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
        
        public bool IsSslAcceptAll {
            get {
                return this.isSslAcceptAllField;
            }
            set {
                this.isSslAcceptAllField = value;
            }
        }
        
        public int MaxResults {
            get {
                return this.maxResultsField;
            }
            set {
                this.maxResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxResultsSpecified {
            get {
                return this.maxResultsFieldSpecified;
            }
            set {
                this.maxResultsFieldSpecified = value;
            }
        }
        
        public int MaxUserGroups {
            get {
                return this.maxUserGroupsField;
            }
            set {
                this.maxUserGroupsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxUserGroupsSpecified {
            get {
                return this.maxUserGroupsFieldSpecified;
            }
            set {
                this.maxUserGroupsFieldSpecified = value;
            }
        }
        
        public bool PagedSearchDisabled {
            get {
                return this.pagedSearchDisabledField;
            }
            set {
                this.pagedSearchDisabledField = value;
            }
        }
        
        public int PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageSizeSpecified {
            get {
                return this.pageSizeFieldSpecified;
            }
            set {
                this.pageSizeFieldSpecified = value;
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
        
        public LdapUserAttributesType UserAttributes {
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
