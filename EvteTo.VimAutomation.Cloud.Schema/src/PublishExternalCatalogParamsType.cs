namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("PublishExternalCatalogParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class PublishExternalCatalogParamsType : VCloudExtensibleType {
        
        private string catalogPublishedUrlField;
        
        private bool isCacheEnabledField;
        
        private bool isCacheEnabledFieldSpecified;
        
        private bool isPublishedExternallyField;
        
        private bool isPublishedExternallyFieldSpecified;
        
        private string passwordField;
        
        private bool preserveIdentityInfoFlagField;
        
        private bool preserveIdentityInfoFlagFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string catalogPublishedUrl {
            get {
                return this.catalogPublishedUrlField;
            }
            set {
                this.catalogPublishedUrlField = value;
            }
        }
        
        public bool IsCacheEnabled {
            get {
                return this.isCacheEnabledField;
            }
            set {
                this.isCacheEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCacheEnabledSpecified {
            get {
                return this.isCacheEnabledFieldSpecified;
            }
            set {
                this.isCacheEnabledFieldSpecified = value;
            }
        }
        
        public bool IsPublishedExternally {
            get {
                return this.isPublishedExternallyField;
            }
            set {
                this.isPublishedExternallyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPublishedExternallySpecified {
            get {
                return this.isPublishedExternallyFieldSpecified;
            }
            set {
                this.isPublishedExternallyFieldSpecified = value;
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
        
        public bool PreserveIdentityInfoFlag {
            get {
                return this.preserveIdentityInfoFlagField;
            }
            set {
                this.preserveIdentityInfoFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreserveIdentityInfoFlagSpecified {
            get {
                return this.preserveIdentityInfoFlagFieldSpecified;
            }
            set {
                this.preserveIdentityInfoFlagFieldSpecified = value;
            }
        }
    }
}
