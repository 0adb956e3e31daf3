namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgFederationSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgFederationSettingsType : ResourceType {
        
        private System.DateTime certificateExpirationField;
        
        private bool certificateExpirationFieldSpecified;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string sAMLMetadataField;
        
        public System.DateTime CertificateExpiration {
            get {
                return this.certificateExpirationField;
            }
            set {
                this.certificateExpirationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CertificateExpirationSpecified {
            get {
                return this.certificateExpirationFieldSpecified;
            }
            set {
                this.certificateExpirationFieldSpecified = value;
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
        
        public string SAMLMetadata {
            get {
                return this.sAMLMetadataField;
            }
            set {
                this.sAMLMetadataField = value;
            }
        }
    }
}
