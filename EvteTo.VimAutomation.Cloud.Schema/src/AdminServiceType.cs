namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminService", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AdminServiceType : EntityType {
        
        private AdminApiDefinitionsType apiDefinitionsField;
        
        private ApiFiltersType apiFiltersField;
        
        private bool authorizationEnabledField;
        
        private bool authorizationEnabledFieldSpecified;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string exchangeField;
        
        private string namespaceField;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private ResourceClassesType resourceClassesField;
        
        private string routingKeyField;
        
        private AdminServiceLinksType serviceLinksField;
        
        private string vendorField;
        
        public AdminApiDefinitionsType ApiDefinitions {
            get {
                return this.apiDefinitionsField;
            }
            set {
                this.apiDefinitionsField = value;
            }
        }
        
        public ApiFiltersType ApiFilters {
            get {
                return this.apiFiltersField;
            }
            set {
                this.apiFiltersField = value;
            }
        }
        
        public bool AuthorizationEnabled {
            get {
                return this.authorizationEnabledField;
            }
            set {
                this.authorizationEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthorizationEnabledSpecified {
            get {
                return this.authorizationEnabledFieldSpecified;
            }
            set {
                this.authorizationEnabledFieldSpecified = value;
            }
        }
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        public string Namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        public int Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
            }
        }
        
        public ResourceClassesType ResourceClasses {
            get {
                return this.resourceClassesField;
            }
            set {
                this.resourceClassesField = value;
            }
        }
        
        public string RoutingKey {
            get {
                return this.routingKeyField;
            }
            set {
                this.routingKeyField = value;
            }
        }
        
        public AdminServiceLinksType ServiceLinks {
            get {
                return this.serviceLinksField;
            }
            set {
                this.serviceLinksField = value;
            }
        }
        
        public string Vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
    }
}
