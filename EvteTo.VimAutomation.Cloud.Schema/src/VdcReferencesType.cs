namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VdcReferences", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class VdcReferencesType : ResourceType {
        
        private ReferenceType[] vdcReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute("VdcReference")]
        public ReferenceType[] VdcReference {
            get {
                return this.vdcReferenceField;
            }
            set {
                this.vdcReferenceField = value;
            }
        }
    }
}
