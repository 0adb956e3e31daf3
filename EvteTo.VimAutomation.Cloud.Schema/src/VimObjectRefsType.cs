namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VimObjectRefs", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class VimObjectRefsType : VCloudExtensibleType {
        
        private VimObjectRefType[] vimObjectRefField;
        
        [System.Xml.Serialization.XmlElementAttribute("VimObjectRef")]
        public VimObjectRefType[] VimObjectRef {
            get {
                return this.vimObjectRefField;
            }
            set {
                this.vimObjectRefField = value;
            }
        }
    }
}
