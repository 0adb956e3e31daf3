namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("PortgroupRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultPortgroupRecordType : QueryResultRecordType {
        
        private bool isVCEnabledField;
        
        private bool isVCEnabledFieldSpecified;
        
        private string morefField;
        
        private string nameField;
        
        private string networkField;
        
        private string networkNameField;
        
        private string portgroupTypeField;
        
        private int scopeTypeField;
        
        private bool scopeTypeFieldSpecified;
        
        private string vcField;
        
        private string vcNameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isVCEnabled {
            get {
                return this.isVCEnabledField;
            }
            set {
                this.isVCEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isVCEnabledSpecified {
            get {
                return this.isVCEnabledFieldSpecified;
            }
            set {
                this.isVCEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string moref {
            get {
                return this.morefField;
            }
            set {
                this.morefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string networkName {
            get {
                return this.networkNameField;
            }
            set {
                this.networkNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string portgroupType {
            get {
                return this.portgroupTypeField;
            }
            set {
                this.portgroupTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int scopeType {
            get {
                return this.scopeTypeField;
            }
            set {
                this.scopeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scopeTypeSpecified {
            get {
                return this.scopeTypeFieldSpecified;
            }
            set {
                this.scopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vc {
            get {
                return this.vcField;
            }
            set {
                this.vcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vcName {
            get {
                return this.vcNameField;
            }
            set {
                this.vcNameField = value;
            }
        }
    }
}
