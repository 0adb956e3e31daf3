namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgVdcNetwork", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgVdcNetworkType : NetworkType {
        
        private ReferenceType edgeGatewayField;
        
        private bool isSharedField;
        
        private bool isSharedFieldSpecified;
        
        private GatewayFeaturesType serviceConfigField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        public ReferenceType EdgeGateway {
            get {
                return this.edgeGatewayField;
            }
            set {
                this.edgeGatewayField = value;
            }
        }
        
        public bool IsShared {
            get {
                return this.isSharedField;
            }
            set {
                this.isSharedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSharedSpecified {
            get {
                return this.isSharedFieldSpecified;
            }
            set {
                this.isSharedFieldSpecified = value;
            }
        }
        
        public GatewayFeaturesType ServiceConfig {
            get {
                return this.serviceConfigField;
            }
            set {
                this.serviceConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }
}
