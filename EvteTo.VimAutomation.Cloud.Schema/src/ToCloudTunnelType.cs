namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ToCloudTunnel", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminToCloudTunnelType))]
    public class ToCloudTunnelType : EntityType {
        
        private string destinationIdField;
        
        private string trafficTypeField;
        
        public string DestinationId {
            get {
                return this.destinationIdField;
            }
            set {
                this.destinationIdField = value;
            }
        }
        
        public string TrafficType {
            get {
                return this.trafficTypeField;
            }
            set {
                this.trafficTypeField = value;
            }
        }
    }
}
