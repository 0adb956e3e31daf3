namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VApp", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class VAppType : AbstractVAppType {
        
        private VAppChildrenType childrenField;
        
        private bool ovfDescriptorUploadedField;
        
        private bool ovfDescriptorUploadedFieldSpecified;
        
        private OwnerType ownerField;
        
        public VAppChildrenType Children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ovfDescriptorUploaded {
            get {
                return this.ovfDescriptorUploadedField;
            }
            set {
                this.ovfDescriptorUploadedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ovfDescriptorUploadedSpecified {
            get {
                return this.ovfDescriptorUploadedFieldSpecified;
            }
            set {
                this.ovfDescriptorUploadedFieldSpecified = value;
            }
        }
        
        public OwnerType Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
    }
}
