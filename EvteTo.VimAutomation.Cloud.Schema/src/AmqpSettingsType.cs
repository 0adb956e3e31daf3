namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AmqpSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AmqpSettingsType : ResourceType {
        
        private string amqpExchangeField;
        
        private string amqpHostField;
        
        private string amqpPasswordField;
        
        private int amqpPortField;
        
        private string amqpPrefixField;
        
        private bool amqpSslAcceptAllField;
        
        private bool amqpSslAcceptAllFieldSpecified;
        
        private string amqpUsernameField;
        
        private bool amqpUseSSLField;
        
        private string amqpVHostField;
        
        public string AmqpExchange {
            get {
                return this.amqpExchangeField;
            }
            set {
                this.amqpExchangeField = value;
            }
        }
        
        public string AmqpHost {
            get {
                return this.amqpHostField;
            }
            set {
                this.amqpHostField = value;
            }
        }
        
        public string AmqpPassword {
            get {
                return this.amqpPasswordField;
            }
            set {
                this.amqpPasswordField = value;
            }
        }
        
        public int AmqpPort {
            get {
                return this.amqpPortField;
            }
            set {
                this.amqpPortField = value;
            }
        }
        
        public string AmqpPrefix {
            get {
                return this.amqpPrefixField;
            }
            set {
                this.amqpPrefixField = value;
            }
        }
        
        public bool AmqpSslAcceptAll {
            get {
                return this.amqpSslAcceptAllField;
            }
            set {
                this.amqpSslAcceptAllField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmqpSslAcceptAllSpecified {
            get {
                return this.amqpSslAcceptAllFieldSpecified;
            }
            set {
                this.amqpSslAcceptAllFieldSpecified = value;
            }
        }
        
        public string AmqpUsername {
            get {
                return this.amqpUsernameField;
            }
            set {
                this.amqpUsernameField = value;
            }
        }
        
        public bool AmqpUseSSL {
            get {
                return this.amqpUseSSLField;
            }
            set {
                this.amqpUseSSLField = value;
            }
        }
        
        public string AmqpVHost {
            get {
                return this.amqpVHostField;
            }
            set {
                this.amqpVHostField = value;
            }
        }
    }
}
