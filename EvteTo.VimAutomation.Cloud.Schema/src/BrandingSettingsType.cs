namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("BrandingSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class BrandingSettingsType : ResourceType {
        
        private string aboutCompanyUrlField;
        
        private string companyNameField;
        
        private byte[] finalCustomThemeField;
        
        private string forgotUserNameOrPasswordURLField;
        
        private byte[] loginPageCustomizationThemeField;
        
        private byte[] previewCustomThemeField;
        
        private string signUpUrlField;
        
        private string supportUrlField;
        
        private string themeField;
        
        public string AboutCompanyUrl {
            get {
                return this.aboutCompanyUrlField;
            }
            set {
                this.aboutCompanyUrlField = value;
            }
        }
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public byte[] FinalCustomTheme {
            get {
                return this.finalCustomThemeField;
            }
            set {
                this.finalCustomThemeField = value;
            }
        }
        
        public string ForgotUserNameOrPasswordURL {
            get {
                return this.forgotUserNameOrPasswordURLField;
            }
            set {
                this.forgotUserNameOrPasswordURLField = value;
            }
        }
        
        public byte[] LoginPageCustomizationTheme {
            get {
                return this.loginPageCustomizationThemeField;
            }
            set {
                this.loginPageCustomizationThemeField = value;
            }
        }
        
        public byte[] PreviewCustomTheme {
            get {
                return this.previewCustomThemeField;
            }
            set {
                this.previewCustomThemeField = value;
            }
        }
        
        public string SignUpUrl {
            get {
                return this.signUpUrlField;
            }
            set {
                this.signUpUrlField = value;
            }
        }
        
        public string SupportUrl {
            get {
                return this.supportUrlField;
            }
            set {
                this.supportUrlField = value;
            }
        }
        
        public string Theme {
            get {
                return this.themeField;
            }
            set {
                this.themeField = value;
            }
        }
    }
}
