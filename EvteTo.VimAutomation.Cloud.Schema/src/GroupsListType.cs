namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GroupsList", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GroupsListType : VCloudExtensibleType {
        
        private ReferenceType[] groupReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute("GroupReference")]
        public ReferenceType[] GroupReference {
            get {
                return this.groupReferenceField;
            }
            set {
                this.groupReferenceField = value;
            }
        }
    }
}
