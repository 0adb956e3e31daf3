namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Event", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class EventType : VCloudExtensibleType {
        
        private EventPropertiesTypeEventProperty[] eventPropertiesField;
        
        private ReferenceType ownerField;
        
        private string serviceNamespaceField;
        
        private bool successField;
        
        private bool successFieldSpecified;
        
        private string typeField;
        
        private string typeFullField;
        
        private ReferenceType userField;
        
        [System.Xml.Serialization.XmlElementAttribute("EventProperties")]
        public EventPropertiesTypeEventProperty[] EventProperties {
            get {
                return this.eventPropertiesField;
            }
            set {
                this.eventPropertiesField = value;
            }
        }
        
        public ReferenceType Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceNamespace {
            get {
                return this.serviceNamespaceField;
            }
            set {
                this.serviceNamespaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool successSpecified {
            get {
                return this.successFieldSpecified;
            }
            set {
                this.successFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeFull {
            get {
                return this.typeFullField;
            }
            set {
                this.typeFullField = value;
            }
        }
        
        public ReferenceType User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
}
