namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("MetadataValue", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class MetadataValueType : ResourceType {
        
        private string valueField;
        
        private MetadataTypedValue typedValueField;
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public MetadataTypedValue TypedValue {
            get {
                return this.typedValueField;
            }
            set {
                this.typedValueField = value;
            }
        }
    }
}
