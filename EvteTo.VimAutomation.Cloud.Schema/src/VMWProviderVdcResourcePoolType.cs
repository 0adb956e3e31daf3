namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VMWProviderVdcResourcePool", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class VMWProviderVdcResourcePoolType : ResourceType {
        
        private bool enabledField;
        
        private bool primaryField;
        
        private bool primaryFieldSpecified;
        
        private ReferenceType resourcePoolRefField;
        
        private VimObjectRefType resourcePoolVimObjectRefField;
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool primary {
            get {
                return this.primaryField;
            }
            set {
                this.primaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool primarySpecified {
            get {
                return this.primaryFieldSpecified;
            }
            set {
                this.primaryFieldSpecified = value;
            }
        }
        
        public ReferenceType ResourcePoolRef {
            get {
                return this.resourcePoolRefField;
            }
            set {
                this.resourcePoolRefField = value;
            }
        }
        
        public VimObjectRefType ResourcePoolVimObjectRef {
            get {
                return this.resourcePoolVimObjectRefField;
            }
            set {
                this.resourcePoolVimObjectRefField = value;
            }
        }
    }
}
