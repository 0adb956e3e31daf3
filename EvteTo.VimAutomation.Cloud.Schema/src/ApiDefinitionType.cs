namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ApiDefinition", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ApiDefinitionType : EntityType {
        
        private string apiVendorField;
        
        private string entryPointField;
        
        private string namespaceField;
        
        private VersionsType supportedApiVersionsField;
        
        public string ApiVendor {
            get {
                return this.apiVendorField;
            }
            set {
                this.apiVendorField = value;
            }
        }
        
        public string EntryPoint {
            get {
                return this.entryPointField;
            }
            set {
                this.entryPointField = value;
            }
        }
        
        public string Namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        public VersionsType SupportedApiVersions {
            get {
                return this.supportedApiVersionsField;
            }
            set {
                this.supportedApiVersionsField = value;
            }
        }
    }
}
