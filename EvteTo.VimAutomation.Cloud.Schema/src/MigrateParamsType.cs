namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("MigrateParams", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class MigrateParamsType : ParamsType {
        
        private VimObjectRefType resourcePoolRefField;
        
        private ReferenceType[] vmRefField;
        
        public VimObjectRefType ResourcePoolRef {
            get {
                return this.resourcePoolRefField;
            }
            set {
                this.resourcePoolRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VmRef")]
        public ReferenceType[] VmRef {
            get {
                return this.vmRefField;
            }
            set {
                this.vmRefField = value;
            }
        }
    }
}
