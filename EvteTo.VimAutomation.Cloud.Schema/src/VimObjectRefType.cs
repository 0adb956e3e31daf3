namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VimObjectRef", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskDatastoreType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostObjectRefType))]
    public class VimObjectRefType {
        
        private string moRefField;
        
        private string vimObjectTypeField;
        
        private ReferenceType vimServerRefField;
        
        public string MoRef {
            get {
                return this.moRefField;
            }
            set {
                this.moRefField = value;
            }
        }
        
        public string VimObjectType {
            get {
                return this.vimObjectTypeField;
            }
            set {
                this.vimObjectTypeField = value;
            }
        }
        
        public ReferenceType VimServerRef {
            get {
                return this.vimServerRefField;
            }
            set {
                this.vimServerRefField = value;
            }
        }
    }
}
