namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkConnectionSection", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class NetworkConnectionSectionType : Section_Type {
        
        private int primaryNetworkConnectionIndexField;
        
        private bool primaryNetworkConnectionIndexFieldSpecified;
        
        private NetworkConnectionType[] networkConnectionField;
        
        private string hrefField;
        
        private string typeField;
        
        public int PrimaryNetworkConnectionIndex {
            get {
                return this.primaryNetworkConnectionIndexField;
            }
            set {
                this.primaryNetworkConnectionIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryNetworkConnectionIndexSpecified {
            get {
                return this.primaryNetworkConnectionIndexFieldSpecified;
            }
            set {
                this.primaryNetworkConnectionIndexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NetworkConnection")]
        public NetworkConnectionType[] NetworkConnection {
            get {
                return this.networkConnectionField;
            }
            set {
                this.networkConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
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
    }
}
