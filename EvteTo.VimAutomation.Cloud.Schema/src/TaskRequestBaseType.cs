namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("TaskRequestBase", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class TaskRequestBaseType : EntityType {
        
        private System.DateTime createdTimeField;
        
        private ReferenceType organizationField;
        
        private ReferenceType taskOwnerField;
        
        private string timeoutActionField;
        
        private System.DateTime timeoutDateField;
        
        private ReferenceType userField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }
        
        public ReferenceType Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
        
        public ReferenceType TaskOwner {
            get {
                return this.taskOwnerField;
            }
            set {
                this.taskOwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeoutAction {
            get {
                return this.timeoutActionField;
            }
            set {
                this.timeoutActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeoutDate {
            get {
                return this.timeoutDateField;
            }
            set {
                this.timeoutDateField = value;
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
