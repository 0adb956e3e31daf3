namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("GatewayInterface", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class GatewayInterfaceType : VCloudExtensibleType {
        
        private bool applyRateLimitField;
        
        private bool applyRateLimitFieldSpecified;
        
        private string displayNameField;
        
        private double inRateLimitField;
        
        private bool inRateLimitFieldSpecified;
        
        private string interfaceTypeField;
        
        private string nameField;
        
        private ReferenceType networkField;
        
        private double outRateLimitField;
        
        private bool outRateLimitFieldSpecified;
        
        private SubnetParticipationType[] subnetParticipationField;
        
        private bool useForDefaultRouteField;
        
        private bool useForDefaultRouteFieldSpecified;
        
        public bool ApplyRateLimit {
            get {
                return this.applyRateLimitField;
            }
            set {
                this.applyRateLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplyRateLimitSpecified {
            get {
                return this.applyRateLimitFieldSpecified;
            }
            set {
                this.applyRateLimitFieldSpecified = value;
            }
        }
        
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        public double InRateLimit {
            get {
                return this.inRateLimitField;
            }
            set {
                this.inRateLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InRateLimitSpecified {
            get {
                return this.inRateLimitFieldSpecified;
            }
            set {
                this.inRateLimitFieldSpecified = value;
            }
        }
        
        public string InterfaceType {
            get {
                return this.interfaceTypeField;
            }
            set {
                this.interfaceTypeField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public ReferenceType Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public double OutRateLimit {
            get {
                return this.outRateLimitField;
            }
            set {
                this.outRateLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutRateLimitSpecified {
            get {
                return this.outRateLimitFieldSpecified;
            }
            set {
                this.outRateLimitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SubnetParticipation")]
        public SubnetParticipationType[] SubnetParticipation {
            get {
                return this.subnetParticipationField;
            }
            set {
                this.subnetParticipationField = value;
            }
        }
        
        public bool UseForDefaultRoute {
            get {
                return this.useForDefaultRouteField;
            }
            set {
                this.useForDefaultRouteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseForDefaultRouteSpecified {
            get {
                return this.useForDefaultRouteFieldSpecified;
            }
            set {
                this.useForDefaultRouteFieldSpecified = value;
            }
        }
    }
}
