namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("FileUploadSocket", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertificateUploadSocketType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeystoreUploadSocketType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SspiKeytabUploadSocketType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrustStoreUploadSocketType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VcTrustStoreUploadSocketType))]
    public class FileUploadSocketType : VCloudExtensibleType {
        
        private TaskType taskField;
        
        private string uploadLocationField;
        
        public TaskType Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uploadLocation {
            get {
                return this.uploadLocationField;
            }
            set {
                this.uploadLocationField = value;
            }
        }
    }
}
