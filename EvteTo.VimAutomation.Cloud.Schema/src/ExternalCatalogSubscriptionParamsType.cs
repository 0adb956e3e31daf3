namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ExternalCatalogSubscriptionParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ExternalCatalogSubscriptionParamsType : VCloudExtensibleType {
        
        private string expectedSslThumbprintField;
        
        private bool localCopyField;
        
        private bool localCopyFieldSpecified;
        
        private string locationField;
        
        private string passwordField;
        
        private bool subscribeToExternalFeedsField;
        
        private bool subscribeToExternalFeedsFieldSpecified;
        
        public string ExpectedSslThumbprint {
            get {
                return this.expectedSslThumbprintField;
            }
            set {
                this.expectedSslThumbprintField = value;
            }
        }
        
        public bool LocalCopy {
            get {
                return this.localCopyField;
            }
            set {
                this.localCopyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalCopySpecified {
            get {
                return this.localCopyFieldSpecified;
            }
            set {
                this.localCopyFieldSpecified = value;
            }
        }
        
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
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
        
        public bool SubscribeToExternalFeeds {
            get {
                return this.subscribeToExternalFeedsField;
            }
            set {
                this.subscribeToExternalFeedsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubscribeToExternalFeedsSpecified {
            get {
                return this.subscribeToExternalFeedsFieldSpecified;
            }
            set {
                this.subscribeToExternalFeedsFieldSpecified = value;
            }
        }
    }
}
