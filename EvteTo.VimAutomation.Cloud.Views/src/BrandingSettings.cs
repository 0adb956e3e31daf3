using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents custom branding settings.
    /// </summary>
    public class BrandingSettings : Resource
    {
        private String _companyName;
        private byte[] _loginPageCustomizationTheme;
        private String _theme;
        private byte[] _previewCustomTheme;
        private byte[] _finalCustomTheme;
        private String _aboutCompanyUrl;
        private String _supportUrl;
        private String _signUpUrl;
        private String _forgotUserNameOrPasswordURL;

        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a BrandingSettings
        /// </summary>
        /// <param name="schemaObject">schema type to create the BrandingSettings from</param>
        /// <param name="client">The client the object arrived from</param>
        internal BrandingSettings(EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType schemaObject, CloudClient client)
            :base(schemaObject, client)
        {
            // The base constructor has already copied the common fields; this call fills the
            // branding fields and then signals that the object now reflects server data.
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populate the field from the provided schema object data.
        /// </summary>
        /// <param name="schemaObjectData">The schema object data to populate from</param>
        /// <param name="client">The client the object arrived from</param>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            // Base fields must be populated first so that AfterUpdateFromServer below sees a fully
            // loaded object.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType)schemaObjectData;
            
            _companyName = schemaType.CompanyName;
            _loginPageCustomizationTheme = schemaType.LoginPageCustomizationTheme;
            _theme = schemaType.Theme;
            _previewCustomTheme = schemaType.PreviewCustomTheme;
            _finalCustomTheme = schemaType.FinalCustomTheme;
            _aboutCompanyUrl = schemaType.AboutCompanyUrl;
            _supportUrl = schemaType.SupportUrl;
            _signUpUrl = schemaType.SignUpUrl;
            _forgotUserNameOrPasswordURL = schemaType.ForgotUserNameOrPasswordURL;

            // Runs last, after every field has been copied, so any state it records matches the
            // complete server response.
            AfterUpdateFromServer();
        }

        /// <summary>Constructs a container object using the provided HREF.</summary>
        /// <param name="href">The HREF to use when referring to e.g. this media item.</param>
        public BrandingSettings(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// Parameterless constructor leaves every field null; such an object has no href, so
        /// UpdateViewData and UpdateServerData need one set before use.
        /// </summary>
        public BrandingSettings()
        {
        }

        /// <summary>
        /// Gets or sets the name representing the provider
        /// </summary>
        public String CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        
        /// <summary>
        /// System administrators can customize the login page by providing a theme.
        /// This element represnets a tar archive with customization created by system administartors
        /// </summary>
        public byte[] LoginPageCustomizationTheme
        {
            get { return _loginPageCustomizationTheme; }
            set { _loginPageCustomizationTheme = value; }
        }
        
        /// <summary>
        /// Custom theme selected to be applied for vCDNG users.
        /// The theme ID is an extracted UUID from the tarball provided by system administrator
        /// </summary>
        public String Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }
        
        /// <summary>
        /// A preview of how customizations will look.
        /// </summary>
        public byte[] PreviewCustomTheme
        {
            get { return _previewCustomTheme; }
            set { _previewCustomTheme = value; }
        }
        
        /// <summary>
        /// Gets or sets the final custom theme
        /// </summary>
        public byte[] FinalCustomTheme
        {
            get { return _finalCustomTheme; }
            set { _finalCustomTheme = value; }
        }
        
        /// <summary>
        /// A URL to the About Company page
        /// </summary>
        public String AboutCompanyUrl
        {
            get { return _aboutCompanyUrl; }
            set { _aboutCompanyUrl = value; }
        }
        
        /// <summary>
        /// A URL to the Support for vCloud Director page
        /// </summary>
        public String SupportUrl
        {
            get { return _supportUrl; }
            set { _supportUrl = value; }
        }
        
        /// <summary>
        /// A URL to the Sign Up for vCloud Director page
        /// </summary>
        public String SignUpUrl
        {
            get { return _signUpUrl; }
            set { _signUpUrl = value; }
        }
        
        /// <summary>
        /// A URL to the Forgot User Name or Password page
        /// </summary>
        public String ForgotUserNameOrPasswordURL
        {
            get { return _forgotUserNameOrPasswordURL; }
            set { _forgotUserNameOrPasswordURL = value; }
        }
        
        /// <summary>
        /// Builds the schema type sent to the server; every branding property is copied as is, so a
        /// null value reaches the schema object as null.
        /// </summary>
        internal override object GetSchemaObject()
        {
            var obj = new Schema.BrandingSettingsType();
            obj.type = this.Type;
            obj.href = this.Href;
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            // Extensions and links are converted element by element; a null array stays null on
            // the schema object instead of becoming an empty one.
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                obj.Link = new Schema.LinkType[this.Link.Length];
                for (int i1 = 0; i1 < this.Link.Length; i1++)
                {
                    obj.Link[i1] = (EvteTo.VimAutomation.Cloud.Schema.LinkType) this.Link[i1].GetSchemaObject();
                }
            }
            
            obj.CompanyName = this.CompanyName;
            obj.LoginPageCustomizationTheme = this.LoginPageCustomizationTheme;
            obj.Theme = this.Theme;
            obj.PreviewCustomTheme = this.PreviewCustomTheme;
            obj.FinalCustomTheme = this.FinalCustomTheme;
            obj.AboutCompanyUrl = this.AboutCompanyUrl;
            obj.SupportUrl = this.SupportUrl;
            obj.SignUpUrl = this.SignUpUrl;
            obj.ForgotUserNameOrPasswordURL = this.ForgotUserNameOrPasswordURL;
            
            return obj;
        }

        /// <summary>
        /// Updates the container object from the server.
        /// </summary>
        public override void UpdateViewData()
        {
            EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType schemaData;
            try
            {
                // Fetches a fresh copy from the server and overwrites every local field,
                // discarding unsaved local edits.
                schemaData = this.Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType>(GetHref());
            }
            catch (Exception ex)
            {
                // Any failure, including transport errors, is rethrown in the client's own
                // exception form.
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }

            PopulateFromSchemaObject(schemaData, this.Client);
        }

        /// <summary>
        /// Submits the local object data to the remote server via PUT.
        /// </summary>
        public BrandingSettings UpdateServerData()
        {
            // The schema object is built from current local values, so unsaved edits are exactly
            // what gets sent.
            var schemaSource = (EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType)this.GetSchemaObject();
            // Runs before the request callback is created so its changes to the schema object are
            // part of the serialized body.
            this.BeforeUpdateServerData(schemaSource);
            var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaSource, typeof(EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType), this.Client.RestClient.MessageConverters);
            var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType>(this.Client.RestClient.MessageConverters);
            EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType schemaResult;
            try
            {
                // PUT replaces the server's branding settings with the full local state, not only
                // changed fields.
                schemaResult = this.Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.BrandingSettingsType>(this.Href, HttpMethod.PUT, requestCallback, responseExtractor);
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // The server response is wrapped in a new instance; this object itself is left
            // unchanged and callers should use the returned one.
            var updatedTask = new BrandingSettings(schemaResult, this.Client);
            return updatedTask;
        }
    }
}
