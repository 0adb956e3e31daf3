namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CatalogSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class CatalogSettingsType : ResourceType {
        
        private bool isSyncEnabledField;
        
        private long refreshIntervalField;
        
        private bool refreshIntervalFieldSpecified;
        
        private System.DateTime syncStartDateField;
        
        private bool syncStartDateFieldSpecified;
        
        private System.DateTime syncStopDateField;
        
        private bool syncStopDateFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isSyncEnabled {
            get {
                return this.isSyncEnabledField;
            }
            set {
                this.isSyncEnabledField = value;
            }
        }
        
        public long RefreshInterval {
            get {
                return this.refreshIntervalField;
            }
            set {
                this.refreshIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefreshIntervalSpecified {
            get {
                return this.refreshIntervalFieldSpecified;
            }
            set {
                this.refreshIntervalFieldSpecified = value;
            }
        }
        
        public System.DateTime SyncStartDate {
            get {
                return this.syncStartDateField;
            }
            set {
                this.syncStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SyncStartDateSpecified {
            get {
                return this.syncStartDateFieldSpecified;
            }
            set {
                this.syncStartDateFieldSpecified = value;
            }
        }
        
        public System.DateTime SyncStopDate {
            get {
                return this.syncStopDateField;
            }
            set {
                this.syncStopDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SyncStopDateSpecified {
            get {
                return this.syncStopDateFieldSpecified;
            }
            set {
                this.syncStopDateFieldSpecified = value;
            }
        }
    }
}
