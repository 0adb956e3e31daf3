namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VimServer", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class VimServerType : EntityType {
        
        private string usernameField;
        
        private string passwordField;
        
        private string urlField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private string uuidField;
        
        private string shieldManagerHostField;
        
        private bool isConnectedField;
        
        private bool isConnectedFieldSpecified;
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        public string Uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string ShieldManagerHost {
            get {
                return this.shieldManagerHostField;
            }
            set {
                this.shieldManagerHostField = value;
            }
        }
        
        public bool IsConnected {
            get {
                return this.isConnectedField;
            }
            set {
                this.isConnectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConnectedSpecified {
            get {
                return this.isConnectedFieldSpecified;
            }
            set {
                this.isConnectedFieldSpecified = value;
            }
        }
    }
}
