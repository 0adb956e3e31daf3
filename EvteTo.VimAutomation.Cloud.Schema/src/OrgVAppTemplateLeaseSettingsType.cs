namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgVAppTemplateLeaseSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgVAppTemplateLeaseSettingsType : ResourceType {
        
        private bool deleteOnStorageLeaseExpirationField;
        
        private bool deleteOnStorageLeaseExpirationFieldSpecified;
        
        private int storageLeaseSecondsField;
        
        private bool storageLeaseSecondsFieldSpecified;
        
        public bool DeleteOnStorageLeaseExpiration {
            get {
                return this.deleteOnStorageLeaseExpirationField;
            }
            set {
                this.deleteOnStorageLeaseExpirationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeleteOnStorageLeaseExpirationSpecified {
            get {
                return this.deleteOnStorageLeaseExpirationFieldSpecified;
            }
            set {
                this.deleteOnStorageLeaseExpirationFieldSpecified = value;
            }
        }
        
        public int StorageLeaseSeconds {
            get {
                return this.storageLeaseSecondsField;
            }
            set {
                this.storageLeaseSecondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StorageLeaseSecondsSpecified {
            get {
                return this.storageLeaseSecondsFieldSpecified;
            }
            set {
                this.storageLeaseSecondsFieldSpecified = value;
            }
        }
    }
}
