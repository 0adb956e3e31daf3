namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("FileUploadParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertificateUpdateParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeystoreUpdateParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SspiKeytabUpdateParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrustStoreUpdateParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VcTrustStoreUpdateParamsType))]
    public class FileUploadParamsType : VCloudExtensibleType {
        
        private long fileSizeField;
        
        private bool fileSizeFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
            }
        }
    }
}
