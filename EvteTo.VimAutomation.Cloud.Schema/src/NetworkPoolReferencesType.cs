namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkPoolReferences", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class NetworkPoolReferencesType : VCloudExtensibleType {
        
        private ReferenceType[] networkPoolReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute("NetworkPoolReference")]
        public ReferenceType[] NetworkPoolReference {
            get {
                return this.networkPoolReferenceField;
            }
            set {
                this.networkPoolReferenceField = value;
            }
        }
    }
}
