namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LicensingReport", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class LicensingReportType : ResourceType {
        
        private string productSerialNumberField;
        
        private System.DateTime reportDateField;
        
        private LicensingReportSampleType[] sampleField;
        
        private string signatureField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string productSerialNumber {
            get {
                return this.productSerialNumberField;
            }
            set {
                this.productSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime reportDate {
            get {
                return this.reportDateField;
            }
            set {
                this.reportDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Sample")]
        public LicensingReportSampleType[] Sample {
            get {
                return this.sampleField;
            }
            set {
                this.sampleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
    }
}
