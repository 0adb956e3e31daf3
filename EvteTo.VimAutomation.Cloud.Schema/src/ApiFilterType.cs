namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ApiFilter", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ApiFilterType : IdentifiableResourceType {
        
        private string responseContentTypeField;
        
        private string urlPatternField;
        
        public string ResponseContentType {
            get {
                return this.responseContentTypeField;
            }
            set {
                this.responseContentTypeField = value;
            }
        }
        
        public string UrlPattern {
            get {
                return this.urlPatternField;
            }
            set {
                this.urlPatternField = value;
            }
        }
    }
}
