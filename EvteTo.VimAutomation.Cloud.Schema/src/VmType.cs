namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Vm", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class VmType : AbstractVAppType {
        
        private Environment_Type environmentField;
        
        private bool needsCustomizationField;
        
        private bool needsCustomizationFieldSpecified;
        
        private bool nestedHypervisorEnabledField;
        
        private bool nestedHypervisorEnabledFieldSpecified;
        
        private ReferenceType storageProfileField;
        
        private string vAppScopedLocalIdField;
        
        private VmCapabilitiesType vmCapabilitiesField;
        
        public Environment_Type Environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool needsCustomization {
            get {
                return this.needsCustomizationField;
            }
            set {
                this.needsCustomizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool needsCustomizationSpecified {
            get {
                return this.needsCustomizationFieldSpecified;
            }
            set {
                this.needsCustomizationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool nestedHypervisorEnabled {
            get {
                return this.nestedHypervisorEnabledField;
            }
            set {
                this.nestedHypervisorEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nestedHypervisorEnabledSpecified {
            get {
                return this.nestedHypervisorEnabledFieldSpecified;
            }
            set {
                this.nestedHypervisorEnabledFieldSpecified = value;
            }
        }
        
        public ReferenceType StorageProfile {
            get {
                return this.storageProfileField;
            }
            set {
                this.storageProfileField = value;
            }
        }
        
        public string VAppScopedLocalId {
            get {
                return this.vAppScopedLocalIdField;
            }
            set {
                this.vAppScopedLocalIdField = value;
            }
        }
        
        public VmCapabilitiesType VmCapabilities {
            get {
                return this.vmCapabilitiesField;
            }
            set {
                this.vmCapabilitiesField = value;
            }
        }
    }
}
