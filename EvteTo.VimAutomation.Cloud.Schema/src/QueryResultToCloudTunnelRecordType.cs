namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ToCloudTunnelRecord", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class QueryResultToCloudTunnelRecordType : QueryResultRecordType {
        
        private string destinationHostField;
        
        private string destinationIdField;
        
        private int destinationPortField;
        
        private bool destinationPortFieldSpecified;
        
        private string orgField;
        
        private string trafficTypeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string destinationHost {
            get {
                return this.destinationHostField;
            }
            set {
                this.destinationHostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string destinationId {
            get {
                return this.destinationIdField;
            }
            set {
                this.destinationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int destinationPort {
            get {
                return this.destinationPortField;
            }
            set {
                this.destinationPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destinationPortSpecified {
            get {
                return this.destinationPortFieldSpecified;
            }
            set {
                this.destinationPortFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string org {
            get {
                return this.orgField;
            }
            set {
                this.orgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string trafficType {
            get {
                return this.trafficTypeField;
            }
            set {
                this.trafficTypeField = value;
            }
        }
    }
}
