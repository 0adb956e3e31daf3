namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("InstantiateOvfParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class InstantiateOvfParamsType : VAppCreationParamsType {
        
        private bool allEULAsAcceptedField;
        
        private bool allEULAsAcceptedFieldSpecified;
        
        private NetworkMappingType[] networkMappingField;
        
        private InstantiateOvfPropertyType[] instantiateOvfPropertyField;
        
        private InstantiateVmParamsType[] instantiateVmParamsField;
        
        private string transferFormatField;
        
        public bool AllEULAsAccepted {
            get {
                return this.allEULAsAcceptedField;
            }
            set {
                this.allEULAsAcceptedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllEULAsAcceptedSpecified {
            get {
                return this.allEULAsAcceptedFieldSpecified;
            }
            set {
                this.allEULAsAcceptedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NetworkMapping")]
        public NetworkMappingType[] NetworkMapping {
            get {
                return this.networkMappingField;
            }
            set {
                this.networkMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InstantiateOvfProperty")]
        public InstantiateOvfPropertyType[] InstantiateOvfProperty {
            get {
                return this.instantiateOvfPropertyField;
            }
            set {
                this.instantiateOvfPropertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InstantiateVmParams")]
        public InstantiateVmParamsType[] InstantiateVmParams {
            get {
                return this.instantiateVmParamsField;
            }
            set {
                this.instantiateVmParamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string transferFormat {
            get {
                return this.transferFormatField;
            }
            set {
                this.transferFormatField = value;
            }
        }
    }
}
