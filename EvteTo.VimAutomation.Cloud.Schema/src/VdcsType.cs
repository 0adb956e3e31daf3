namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Vdcs", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class VdcsType : VCloudExtensibleType {
        
        private ReferenceType[] vdcField;
        
        [System.Xml.Serialization.XmlElementAttribute("Vdc")]
        public ReferenceType[] Vdc {
            get {
                return this.vdcField;
            }
            set {
                this.vdcField = value;
            }
        }
    }
}
