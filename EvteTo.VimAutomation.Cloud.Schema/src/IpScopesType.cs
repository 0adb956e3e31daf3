namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("IpScopes", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class IpScopesType : VCloudExtensibleType {
        
        private IpScopeType[] ipScopeField;
        
        [System.Xml.Serialization.XmlElementAttribute("IpScope")]
        public IpScopeType[] IpScope {
            get {
                return this.ipScopeField;
            }
            set {
                this.ipScopeField = value;
            }
        }
    }
}
