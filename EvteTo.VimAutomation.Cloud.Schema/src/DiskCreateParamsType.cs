namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("DiskCreateParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class DiskCreateParamsType : VCloudExtensibleType {
        
        private DiskType diskField;
        
        private ReferenceType localityField;
        
        public DiskType Disk {
            get {
                return this.diskField;
            }
            set {
                this.diskField = value;
            }
        }
        
        public ReferenceType Locality {
            get {
                return this.localityField;
            }
            set {
                this.localityField = value;
            }
        }
    }
}
