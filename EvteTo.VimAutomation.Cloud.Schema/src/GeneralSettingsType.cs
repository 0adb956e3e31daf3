namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GeneralSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GeneralSettingsType : ResourceType {
        
        private int absoluteSessionTimeoutMinutesField;
        
        private int activityLogDisplayDaysField;
        
        private int activityLogKeepDaysField;
        
        private bool allowOverlappingExtNetsField;
        
        private int chargebackEventsKeepDaysField;
        
        private int chargebackTablesCleanupJobTimeInSecondsField;
        
        private string consoleProxyExternalAddressField;
        
        private bool elasticAllocationPoolField;
        
        private bool elasticAllocationPoolFieldSpecified;
        
        private int hostCheckDelayInSecondsField;
        
        private int hostCheckTimeoutSecondsField;
        
        private int installationIdField;
        
        private bool installationIdFieldSpecified;
        
        private int ipReservationTimeoutSecondsField;
        
        private bool loginNameOnlyField;
        
        private bool prePopDefaultNameField;
        
        private bool quarantineEnabledField;
        
        private int quarantineResponseTimeoutSecondsField;
        
        private string restApiBaseHttpUriField;
        
        private string restApiBaseUriField;
        
        private string restApiBaseUriPublicCertChainField;
        
        private int sessionTimeoutMinutesField;
        
        private bool showStackTracesField;
        
        private long syncIntervalInHoursField;
        
        private System.DateTime syncStartDateField;
        
        private SyslogServerSettingsType syslogServerSettingsField;
        
        private string systemExternalAddressField;
        
        private string systemExternalAddressPublicCertChainField;
        
        private string systemExternalHttpAddressField;
        
        private int transferSessionTimeoutSecondsField;
        
        private byte[] vcTruststoreContentsField;
        
        private string vcTruststorePasswordField;
        
        private string vcTruststoreTypeField;
        
        private bool verifyVcCertificatesField;
        
        private bool verifyVsmCertificatesField;
        
        private bool verifyVsmCertificatesFieldSpecified;
        
        private string vmrcVersionField;
        
        public int AbsoluteSessionTimeoutMinutes {
            get {
                return this.absoluteSessionTimeoutMinutesField;
            }
            set {
                this.absoluteSessionTimeoutMinutesField = value;
            }
        }
        
        public int ActivityLogDisplayDays {
            get {
                return this.activityLogDisplayDaysField;
            }
            set {
                this.activityLogDisplayDaysField = value;
            }
        }
        
        public int ActivityLogKeepDays {
            get {
                return this.activityLogKeepDaysField;
            }
            set {
                this.activityLogKeepDaysField = value;
            }
        }
        
        public bool AllowOverlappingExtNets {
            get {
                return this.allowOverlappingExtNetsField;
            }
            set {
                this.allowOverlappingExtNetsField = value;
            }
        }
        
        public int ChargebackEventsKeepDays {
            get {
                return this.chargebackEventsKeepDaysField;
            }
            set {
                this.chargebackEventsKeepDaysField = value;
            }
        }
        
        public int ChargebackTablesCleanupJobTimeInSeconds {
            get {
                return this.chargebackTablesCleanupJobTimeInSecondsField;
            }
            set {
                this.chargebackTablesCleanupJobTimeInSecondsField = value;
            }
        }
        
        public string ConsoleProxyExternalAddress {
            get {
                return this.consoleProxyExternalAddressField;
            }
            set {
                this.consoleProxyExternalAddressField = value;
            }
        }
        
        public bool ElasticAllocationPool {
            get {
                return this.elasticAllocationPoolField;
            }
            set {
                this.elasticAllocationPoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ElasticAllocationPoolSpecified {
            get {
                return this.elasticAllocationPoolFieldSpecified;
            }
            set {
                this.elasticAllocationPoolFieldSpecified = value;
            }
        }
        
        public int HostCheckDelayInSeconds {
            get {
                return this.hostCheckDelayInSecondsField;
            }
            set {
                this.hostCheckDelayInSecondsField = value;
            }
        }
        
        public int HostCheckTimeoutSeconds {
            get {
                return this.hostCheckTimeoutSecondsField;
            }
            set {
                this.hostCheckTimeoutSecondsField = value;
            }
        }
        
        public int InstallationId {
            get {
                return this.installationIdField;
            }
            set {
                this.installationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstallationIdSpecified {
            get {
                return this.installationIdFieldSpecified;
            }
            set {
                this.installationIdFieldSpecified = value;
            }
        }
        
        public int IpReservationTimeoutSeconds {
            get {
                return this.ipReservationTimeoutSecondsField;
            }
            set {
                this.ipReservationTimeoutSecondsField = value;
            }
        }
        
        public bool LoginNameOnly {
            get {
                return this.loginNameOnlyField;
            }
            set {
                this.loginNameOnlyField = value;
            }
        }
        
        public bool PrePopDefaultName {
            get {
                return this.prePopDefaultNameField;
            }
            set {
                this.prePopDefaultNameField = value;
            }
        }
        
        public bool QuarantineEnabled {
            get {
                return this.quarantineEnabledField;
            }
            set {
                this.quarantineEnabledField = value;
            }
        }
        
        public int QuarantineResponseTimeoutSeconds {
            get {
                return this.quarantineResponseTimeoutSecondsField;
            }
            set {
                this.quarantineResponseTimeoutSecondsField = value;
            }
        }
        
        public string RestApiBaseHttpUri {
            get {
                return this.restApiBaseHttpUriField;
            }
            set {
                this.restApiBaseHttpUriField = value;
            }
        }
        
        public string RestApiBaseUri {
            get {
                return this.restApiBaseUriField;
            }
            set {
                this.restApiBaseUriField = value;
            }
        }
        
        public string RestApiBaseUriPublicCertChain {
            get {
                return this.restApiBaseUriPublicCertChainField;
            }
            set {
                this.restApiBaseUriPublicCertChainField = value;
            }
        }
        
        public int SessionTimeoutMinutes {
            get {
                return this.sessionTimeoutMinutesField;
            }
            set {
                this.sessionTimeoutMinutesField = value;
            }
        }
        
        public bool ShowStackTraces {
            get {
                return this.showStackTracesField;
            }
            set {
                this.showStackTracesField = value;
            }
        }
        
        public long SyncIntervalInHours {
            get {
                return this.syncIntervalInHoursField;
            }
            set {
                this.syncIntervalInHoursField = value;
            }
        }
        
        public System.DateTime SyncStartDate {
            get {
                return this.syncStartDateField;
            }
            set {
                this.syncStartDateField = value;
            }
        }
        
        public SyslogServerSettingsType SyslogServerSettings {
            get {
                return this.syslogServerSettingsField;
            }
            set {
                this.syslogServerSettingsField = value;
            }
        }
        
        public string SystemExternalAddress {
            get {
                return this.systemExternalAddressField;
            }
            set {
                this.systemExternalAddressField = value;
            }
        }
        
        public string SystemExternalAddressPublicCertChain {
            get {
                return this.systemExternalAddressPublicCertChainField;
            }
            set {
                this.systemExternalAddressPublicCertChainField = value;
            }
        }
        
        public string SystemExternalHttpAddress {
            get {
                return this.systemExternalHttpAddressField;
            }
            set {
                this.systemExternalHttpAddressField = value;
            }
        }
        
        public int TransferSessionTimeoutSeconds {
            get {
                return this.transferSessionTimeoutSecondsField;
            }
            set {
                this.transferSessionTimeoutSecondsField = value;
            }
        }
        
        public byte[] VcTruststoreContents {
            get {
                return this.vcTruststoreContentsField;
            }
            set {
                this.vcTruststoreContentsField = value;
            }
        }
        
        public string VcTruststorePassword {
            get {
                return this.vcTruststorePasswordField;
            }
            set {
                this.vcTruststorePasswordField = value;
            }
        }
        
        public string VcTruststoreType {
            get {
                return this.vcTruststoreTypeField;
            }
            set {
                this.vcTruststoreTypeField = value;
            }
        }
        
        public bool VerifyVcCertificates {
            get {
                return this.verifyVcCertificatesField;
            }
            set {
                this.verifyVcCertificatesField = value;
            }
        }
        
        public bool VerifyVsmCertificates {
            get {
                return this.verifyVsmCertificatesField;
            }
            set {
                this.verifyVsmCertificatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerifyVsmCertificatesSpecified {
            get {
                return this.verifyVsmCertificatesFieldSpecified;
            }
            set {
                this.verifyVsmCertificatesFieldSpecified = value;
            }
        }
        
        public string VmrcVersion {
            get {
                return this.vmrcVersionField;
            }
            set {
                this.vmrcVersionField = value;
            }
        }
    }
}
