namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("KerberosSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class KerberosSettingsType : ResourceType {
        
        private bool allowLowerCaseRealmsField;
        
        private bool allowLowerCaseRealmsFieldSpecified;
        
        private RealmType[] realmField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool allowLowerCaseRealms {
            get {
                return this.allowLowerCaseRealmsField;
            }
            set {
                this.allowLowerCaseRealmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowLowerCaseRealmsSpecified {
            get {
                return this.allowLowerCaseRealmsFieldSpecified;
            }
            set {
                this.allowLowerCaseRealmsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Realm")]
        public RealmType[] Realm {
            get {
                return this.realmField;
            }
            set {
                this.realmField = value;
            }
        }
    }
}
