namespace SmsProxyService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmState : DynamicData {
        
        private string keyField;
        
        private ManagedObjectReference entityField;
        
        private ManagedObjectReference alarmField;
        
        private ManagedEntityStatus overallStatusField;
        
        private System.DateTime timeField;
        
        private bool acknowledgedField;
        
        private bool acknowledgedFieldSpecified;
        
        private string acknowledgedByUserField;
        
        private System.DateTime acknowledgedTimeField;
        
        private bool acknowledgedTimeFieldSpecified;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference alarm {
            get {
                return this.alarmField;
            }
            set {
                this.alarmField = value;
            }
        }
        
        /// <remarks/>
        public ManagedEntityStatus overallStatus {
            get {
                return this.overallStatusField;
            }
            set {
                this.overallStatusField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <remarks/>
        public bool acknowledged {
            get {
                return this.acknowledgedField;
            }
            set {
                this.acknowledgedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acknowledgedSpecified {
            get {
                return this.acknowledgedFieldSpecified;
            }
            set {
                this.acknowledgedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string acknowledgedByUser {
            get {
                return this.acknowledgedByUserField;
            }
            set {
                this.acknowledgedByUserField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime acknowledgedTime {
            get {
                return this.acknowledgedTimeField;
            }
            set {
                this.acknowledgedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acknowledgedTimeSpecified {
            get {
                return this.acknowledgedTimeFieldSpecified;
            }
            set {
                this.acknowledgedTimeFieldSpecified = value;
            }
        }
    }
}
