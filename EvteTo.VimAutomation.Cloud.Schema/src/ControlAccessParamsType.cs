namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ControlAccessParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ControlAccessParamsType : VCloudExtensibleType {
        
        private AccessSettingsType accessSettingsField;
        
        private string everyoneAccessLevelField;
        
        private bool isSharedToEveryoneField;
        
        public AccessSettingsType AccessSettings {
            get {
                return this.accessSettingsField;
            }
            set {
                this.accessSettingsField = value;
            }
        }
        
        public string EveryoneAccessLevel {
            get {
                return this.everyoneAccessLevelField;
            }
            set {
                this.everyoneAccessLevelField = value;
            }
        }
        
        public bool IsSharedToEveryone {
            get {
                return this.isSharedToEveryoneField;
            }
            set {
                this.isSharedToEveryoneField = value;
            }
        }
    }
}
