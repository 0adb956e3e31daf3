namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.dmtf.org/ovf/envelope/1")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkSection", Namespace="http://schemas.dmtf.org/ovf/envelope/1", IsNullable=false)]
    public class NetworkSection_Type : Section_Type {
        
        private NetworkSection_TypeNetwork[] networkField;
        
        [System.Xml.Serialization.XmlElementAttribute("Network")]
        public NetworkSection_TypeNetwork[] Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
    }
}
