namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("License", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class LicenseType : ResourceType {
        
        private System.DateTime expirationDateField;
        
        private bool expirationDateFieldSpecified;
        
        private bool expiredField;
        
        private bool expiredFieldSpecified;
        
        private int licensedVMCountField;
        
        private bool licensedVMCountFieldSpecified;
        
        private LicenseMetricsInfoType licenseMetricsInfoField;
        
        private bool persistedField;
        
        private bool persistedFieldSpecified;
        
        private bool publishingToRemoteSitesFeatureField;
        
        private bool publishingToRemoteSitesFeatureFieldSpecified;
        
        private string serialNumberField;
        
        private bool subscribingToRemoteSitesFeatureField;
        
        private bool subscribingToRemoteSitesFeatureFieldSpecified;
        
        private bool validSerialField;
        
        private bool validSerialFieldSpecified;
        
        public System.DateTime ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationDateSpecified {
            get {
                return this.expirationDateFieldSpecified;
            }
            set {
                this.expirationDateFieldSpecified = value;
            }
        }
        
        public bool Expired {
            get {
                return this.expiredField;
            }
            set {
                this.expiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiredSpecified {
            get {
                return this.expiredFieldSpecified;
            }
            set {
                this.expiredFieldSpecified = value;
            }
        }
        
        public int LicensedVMCount {
            get {
                return this.licensedVMCountField;
            }
            set {
                this.licensedVMCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicensedVMCountSpecified {
            get {
                return this.licensedVMCountFieldSpecified;
            }
            set {
                this.licensedVMCountFieldSpecified = value;
            }
        }
        
        public LicenseMetricsInfoType LicenseMetricsInfo {
            get {
                return this.licenseMetricsInfoField;
            }
            set {
                this.licenseMetricsInfoField = value;
            }
        }
        
        public bool Persisted {
            get {
                return this.persistedField;
            }
            set {
                this.persistedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PersistedSpecified {
            get {
                return this.persistedFieldSpecified;
            }
            set {
                this.persistedFieldSpecified = value;
            }
        }
        
        public bool PublishingToRemoteSitesFeature {
            get {
                return this.publishingToRemoteSitesFeatureField;
            }
            set {
                this.publishingToRemoteSitesFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PublishingToRemoteSitesFeatureSpecified {
            get {
                return this.publishingToRemoteSitesFeatureFieldSpecified;
            }
            set {
                this.publishingToRemoteSitesFeatureFieldSpecified = value;
            }
        }
        
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        public bool SubscribingToRemoteSitesFeature {
            get {
                return this.subscribingToRemoteSitesFeatureField;
            }
            set {
                this.subscribingToRemoteSitesFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribingToRemoteSitesFeatureSpecified {
            get {
                return this.subscribingToRemoteSitesFeatureFieldSpecified;
            }
            set {
                this.subscribingToRemoteSitesFeatureFieldSpecified = value;
            }
        }
        
        public bool ValidSerial {
            get {
                return this.validSerialField;
            }
            set {
                this.validSerialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidSerialSpecified {
            get {
                return this.validSerialFieldSpecified;
            }
            set {
                this.validSerialFieldSpecified = value;
            }
        }
    }
}
