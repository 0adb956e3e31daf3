namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("LoadBalancerPool", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LoadBalancerPoolType : VCloudExtensibleType {
        
        private string descriptionField;
        
        private string errorDetailsField;
        
        private string idField;
        
        private LBPoolMemberType[] memberField;
        
        private string nameField;
        
        private bool operationalField;
        
        private bool operationalFieldSpecified;
        
        private LBPoolServicePortType[] servicePortField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string ErrorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
        
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Member")]
        public LBPoolMemberType[] Member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public bool Operational {
            get {
                return this.operationalField;
            }
            set {
                this.operationalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationalSpecified {
            get {
                return this.operationalFieldSpecified;
            }
            set {
                this.operationalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ServicePort")]
        public LBPoolServicePortType[] ServicePort {
            get {
                return this.servicePortField;
            }
            set {
                this.servicePortField = value;
            }
        }
    }
}
