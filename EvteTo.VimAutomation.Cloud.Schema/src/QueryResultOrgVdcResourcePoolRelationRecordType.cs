namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgVdcResourcePoolRelationRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultOrgVdcResourcePoolRelationRecordType : QueryResultRecordType {
        
        private string resourcePoolMorefField;
        
        private string vcField;
        
        private string vdcField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resourcePoolMoref {
            get {
                return this.resourcePoolMorefField;
            }
            set {
                this.resourcePoolMorefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vc {
            get {
                return this.vcField;
            }
            set {
                this.vcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vdc {
            get {
                return this.vdcField;
            }
            set {
                this.vdcField = value;
            }
        }
    }
}
