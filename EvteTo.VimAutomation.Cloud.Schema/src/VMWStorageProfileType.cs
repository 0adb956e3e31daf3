namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VMWStorageProfile", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class VMWStorageProfileType : VCloudExtensibleType {
        
        private VimObjectRefType[] dataStoreRefsField;
        
        private double freeStorageMbField;
        
        private bool freeStorageMbFieldSpecified;
        
        private string moRefField;
        
        private string nameField;
        
        private double totalStorageMbField;
        
        private bool totalStorageMbFieldSpecified;
        
        private string vimObjectTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("DataStoreRefs")]
        public VimObjectRefType[] DataStoreRefs {
            get {
                return this.dataStoreRefsField;
            }
            set {
                this.dataStoreRefsField = value;
            }
        }
        
        public double FreeStorageMb {
            get {
                return this.freeStorageMbField;
            }
            set {
                this.freeStorageMbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreeStorageMbSpecified {
            get {
                return this.freeStorageMbFieldSpecified;
            }
            set {
                this.freeStorageMbFieldSpecified = value;
            }
        }
        
        public string MoRef {
            get {
                return this.moRefField;
            }
            set {
                this.moRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public double TotalStorageMb {
            get {
                return this.totalStorageMbField;
            }
            set {
                this.totalStorageMbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalStorageMbSpecified {
            get {
                return this.totalStorageMbFieldSpecified;
            }
            set {
                this.totalStorageMbFieldSpecified = value;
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
    }
}
