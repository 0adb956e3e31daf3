namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminServiceLink", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AdminServiceLinkType : IdentifiableResourceType {
        
        private string linkHrefField;
        
        private string mimeTypeField;
        
        private string relField;
        
        private string resourceIdField;
        
        private string resourceTypeField;
        
        public string LinkHref {
            get {
                return this.linkHrefField;
            }
            set {
                this.linkHrefField = value;
            }
        }
        
        public string MimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        public string Rel {
            get {
                return this.relField;
            }
            set {
                this.relField = value;
            }
        }
        
        public string ResourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
        
        public string ResourceType {
            get {
                return this.resourceTypeField;
            }
            set {
                this.resourceTypeField = value;
            }
        }
    }
}
