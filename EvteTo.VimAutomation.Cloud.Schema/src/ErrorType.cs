namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Error", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ErrorType : VCloudExtensibleType {
        
        private int majorErrorCodeField;
        
        private string messageField;
        
        private string minorErrorCodeField;
        
        private string stackTraceField;
        
        private string vendorSpecificErrorCodeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int majorErrorCode {
            get {
                return this.majorErrorCodeField;
            }
            set {
                this.majorErrorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string minorErrorCode {
            get {
                return this.minorErrorCodeField;
            }
            set {
                this.minorErrorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stackTrace {
            get {
                return this.stackTraceField;
            }
            set {
                this.stackTraceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vendorSpecificErrorCode {
            get {
                return this.vendorSpecificErrorCodeField;
            }
            set {
                this.vendorSpecificErrorCodeField = value;
            }
        }
    }
}
