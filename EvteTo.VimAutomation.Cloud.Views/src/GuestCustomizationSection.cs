/*
 * Holds the settings of a guest customization section as a view over GuestCustomizationSectionType
 * and moves them between the client and the server. Server data arrives through
 * PopulateFromSchemaObject, called either from the internal constructor or from UpdateViewData,
 * which fetches the section with a GET; edits go through the public properties.
 * UpdateServerData_Task turns the properties back into a schema object with GetSchemaObject, sends
 * it with a PUT and returns a Task view, and UpdateServerData waits on that task. The optional
 * booleans and the logon count are kept as nullable values that map to the schema's
 * value-plus-Specified pairs in both directions.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;
using Spring.Rest.Client.Support;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml.Serialization;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class GuestCustomizationSection : OvfEnvelopeSection, IOriginalHref
    {
        private string _href;
        private string _type;
        /// <summary>
        /// Each nullable field stays null unless a server element or a setter gave it a value, and
        /// GetSchemaObject treats null as "leave out", so null means unspecified rather than false
        /// or zero.
        /// </summary>
        private System.Nullable<bool> _enabled;
        private System.Nullable<bool> _changeSid;
        private string _virtualMachineId;
        private System.Nullable<bool> _joinDomainEnabled;
        private System.Nullable<bool> _useOrgSettings;
        private string _domainName;
        private string _domainUserName;
        private string _domainUserPassword;
        private string _machineObjectOU;
        private System.Nullable<bool> _adminPasswordEnabled;
        private System.Nullable<bool> _adminPasswordAuto;
        private string _adminPassword;
        private System.Nullable<bool> _adminAutoLogonEnabled;
        private System.Nullable<int> _adminAutoLogonCount;
        private System.Nullable<bool> _resetPasswordRequired;
        private string _customizationScript;
        private string _computerName;
        private LinkCollection _link;
        private XmlElement[] _any;
        /// <summary>
        /// Assigned only in the internal constructor, after population; the other methods here use
        /// the inherited Client property instead.
        /// </summary>
        protected CloudClient _client;
        /// <summary>
        /// Reachable through the explicit IOriginalHref implementation, and used by GetHref as the
        /// fallback when Href is null.
        /// </summary>
        protected internal string _originalHref;

        /// <summary>
        /// Populates first and stores the client afterwards, so _client is still null while
        /// PopulateFromSchemaObject runs and conversion relies on the client parameter.
        /// </summary>
        internal GuestCustomizationSection(GuestCustomizationSectionType schemaObject, CloudClient client) 
            : base((Section_Type) schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
            _client = client;
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Inherited section fields are filled by the base call before this type's own fields.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            GuestCustomizationSectionType schemaObject = (GuestCustomizationSectionType)schemaObjectData;
            _href = schemaObject.href;
            _type = schemaObject.type;
            // A flag is copied only when its Specified marker is true. When the marker is false
            // the field keeps whatever value it held before, so a reload does not reset a flag
            // that the server omitted.
            if (schemaObject.EnabledSpecified) {
                _enabled = schemaObject.Enabled;
            }
            if (schemaObject.ChangeSidSpecified) {
                _changeSid = schemaObject.ChangeSid;
            }
            _virtualMachineId = schemaObject.VirtualMachineId;
            if (schemaObject.JoinDomainEnabledSpecified) {
                _joinDomainEnabled = schemaObject.JoinDomainEnabled;
            }
            if (schemaObject.UseOrgSettingsSpecified) {
                _useOrgSettings = schemaObject.UseOrgSettings;
            }
            _domainName = schemaObject.DomainName;
            _domainUserName = schemaObject.DomainUserName;
            _domainUserPassword = schemaObject.DomainUserPassword;
            _machineObjectOU = schemaObject.MachineObjectOU;
            if (schemaObject.AdminPasswordEnabledSpecified) {
                _adminPasswordEnabled = schemaObject.AdminPasswordEnabled;
            }
            if (schemaObject.AdminPasswordAutoSpecified) {
                _adminPasswordAuto = schemaObject.AdminPasswordAuto;
            }
            _adminPassword = schemaObject.AdminPassword;
            if (schemaObject.AdminAutoLogonEnabledSpecified) {
                _adminAutoLogonEnabled = schemaObject.AdminAutoLogonEnabled;
            }
            if (schemaObject.AdminAutoLogonCountSpecified) {
                _adminAutoLogonCount = schemaObject.AdminAutoLogonCount;
            }
            if (schemaObject.ResetPasswordRequiredSpecified) {
                _resetPasswordRequired = schemaObject.ResetPasswordRequired;
            }
            _customizationScript = schemaObject.CustomizationScript;
            _computerName = schemaObject.ComputerName;
            // Each schema link is converted into a Link view, and the new Link array is cast to
            // LinkCollection before it is filled. A null schema Link array leaves the existing
            // collection in place.
            if (schemaObject.Link != null) {
                _link = (LinkCollection)new Link[schemaObject.Link.Length];
                for (int i1 = 0; i1 < schemaObject.Link.Length; i1++) {
                    _link[i1] = SchemaConvertable.ConvertFromSchemaObject<Link>(schemaObject.Link[i1], client);
                }
            }
            // Any refers to the same XmlElement array as the schema object, not a copy.
            _any = schemaObject.Any;
            // AfterUpdateFromServer runs only after every field has been set.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Takes only an href and a client; this constructor fills none of the section's own
        /// fields, which stay unset until UpdateViewData or a populate call.
        /// </summary>
        public GuestCustomizationSection(string href, CloudClient client) 
            : base(href, client) {
        }

        /// <summary>
        /// The parameterless form leaves every field null.
        /// </summary>
        public GuestCustomizationSection(){}

        public string Href {
            get {
                return this._href;
            }
            set {
                this._href = value;
            }
        }

        public string Type {
            get {
                return this._type;
            }
            set {
                this._type = value;
            }
        }

        public System.Nullable<bool> Enabled {
            get {
                return this._enabled;
            }
            set {
                this._enabled = value;
            }
        }

        public System.Nullable<bool> ChangeSid {
            get {
                return this._changeSid;
            }
            set {
                this._changeSid = value;
            }
        }

        public string VirtualMachineId {
            get {
                return this._virtualMachineId;
            }
            set {
                this._virtualMachineId = value;
            }
        }

        public System.Nullable<bool> JoinDomainEnabled {
            get {
                return this._joinDomainEnabled;
            }
            set {
                this._joinDomainEnabled = value;
            }
        }

        public System.Nullable<bool> UseOrgSettings {
            get {
                return this._useOrgSettings;
            }
            set {
                this._useOrgSettings = value;
            }
        }

        public string DomainName {
            get {
                return this._domainName;
            }
            set {
                this._domainName = value;
            }
        }

        public string DomainUserName {
            get {
                return this._domainUserName;
            }
            set {
                this._domainUserName = value;
            }
        }

        public string DomainUserPassword {
            get {
                return this._domainUserPassword;
            }
            set {
                this._domainUserPassword = value;
            }
        }

        public string MachineObjectOU {
            get {
                return this._machineObjectOU;
            }
            set {
                this._machineObjectOU = value;
            }
        }

        public System.Nullable<bool> AdminPasswordEnabled {
            get {
                return this._adminPasswordEnabled;
            }
            set {
                this._adminPasswordEnabled = value;
            }
        }

        public System.Nullable<bool> AdminPasswordAuto {
            get {
                return this._adminPasswordAuto;
            }
            set {
                this._adminPasswordAuto = value;
            }
        }

        public string AdminPassword {
            get {
                return this._adminPassword;
            }
            set {
                this._adminPassword = value;
            }
        }

        public System.Nullable<bool> AdminAutoLogonEnabled {
            get {
                return this._adminAutoLogonEnabled;
            }
            set {
                this._adminAutoLogonEnabled = value;
            }
        }

        public System.Nullable<int> AdminAutoLogonCount {
            get {
                return this._adminAutoLogonCount;
            }
            set {
                this._adminAutoLogonCount = value;
            }
        }

        public System.Nullable<bool> ResetPasswordRequired {
            get {
                return this._resetPasswordRequired;
            }
            set {
                this._resetPasswordRequired = value;
            }
        }

        public string CustomizationScript {
            get {
                return this._customizationScript;
            }
            set {
                this._customizationScript = value;
            }
        }

        public string ComputerName {
            get {
                return this._computerName;
            }
            set {
                this._computerName = value;
            }
        }

        public LinkCollection Link {
            get
            {
                return this._link;
            }
            set
            {
                this._link = value;
            }
        }

        public System.Xml.XmlElement[] Any {
            get {
                return this._any;
            }
            set {
                this._any = value;
            }
        }

        /// <summary>
        /// Explicit implementation: OriginalHref can be reached only through an IOriginalHref
        /// reference.
        /// </summary>
        string IOriginalHref.OriginalHref {
            get {
                return _originalHref;
            }
            set {
                _originalHref = value;
            }
        }
        /// <summary>
        /// Builds a fresh schema object from the current properties; Required and Info come from
        /// the base section. Each nullable property maps to a value and its Specified flag. For
        /// example, AdminAutoLogonCount = 3 gives AdminAutoLogonCount 3 with
        /// AdminAutoLogonCountSpecified true, while null sets the flag to false so XmlSerializer
        /// leaves the element out.
        /// </summary>
        internal override object GetSchemaObject()
        {
            GuestCustomizationSectionType schemaObject = new GuestCustomizationSectionType();
            schemaObject.type = Type;
            schemaObject.required = Required;
            schemaObject.href = Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Info is converted only when present; otherwise the schema's Info stays unset.
            if (Info != null)
            {
                schemaObject.Info = (Msg_Type)Info.GetSchemaObject();
            }
            if (Enabled != null)
            {
                schemaObject.Enabled = Enabled.Value;
                schemaObject.EnabledSpecified = true;
            }
            else
            {
                schemaObject.EnabledSpecified = false;
            }
            if (ChangeSid != null)
            {
                schemaObject.ChangeSid = ChangeSid.Value;
                schemaObject.ChangeSidSpecified = true;
            }
            else
            {
                schemaObject.ChangeSidSpecified = false;
            }
            // String properties are copied as they are, null included.
            schemaObject.VirtualMachineId = VirtualMachineId;
            if (JoinDomainEnabled != null)
            {
                schemaObject.JoinDomainEnabled = JoinDomainEnabled.Value;
                schemaObject.JoinDomainEnabledSpecified = true;
            }
            else
            {
                schemaObject.JoinDomainEnabledSpecified = false;
            }
            if (UseOrgSettings != null)
            {
                schemaObject.UseOrgSettings = UseOrgSettings.Value;
                schemaObject.UseOrgSettingsSpecified = true;
            }
            else
            {
                schemaObject.UseOrgSettingsSpecified = false;
            }
            schemaObject.DomainName = DomainName;
            schemaObject.DomainUserName = DomainUserName;
            schemaObject.DomainUserPassword = DomainUserPassword;
            schemaObject.MachineObjectOU = MachineObjectOU;
            if (AdminPasswordEnabled != null)
            {
                schemaObject.AdminPasswordEnabled = AdminPasswordEnabled.Value;
                schemaObject.AdminPasswordEnabledSpecified = true;
            }
            else
            {
                schemaObject.AdminPasswordEnabledSpecified = false;
            }
            if (AdminPasswordAuto != null)
            {
                schemaObject.AdminPasswordAuto = AdminPasswordAuto.Value;
                schemaObject.AdminPasswordAutoSpecified = true;
            }
            else
            {
                schemaObject.AdminPasswordAutoSpecified = false;
            }
            schemaObject.AdminPassword = AdminPassword;
            if (AdminAutoLogonEnabled != null)
            {
                schemaObject.AdminAutoLogonEnabled = AdminAutoLogonEnabled.Value;
                schemaObject.AdminAutoLogonEnabledSpecified = true;
            }
            else
            {
                schemaObject.AdminAutoLogonEnabledSpecified = false;
            }
            if (AdminAutoLogonCount != null)
            {
                schemaObject.AdminAutoLogonCount = AdminAutoLogonCount.Value;
                schemaObject.AdminAutoLogonCountSpecified = true;
            }
            else
            {
                schemaObject.AdminAutoLogonCountSpecified = false;
            }
            if (ResetPasswordRequired != null)
            {
                schemaObject.ResetPasswordRequired = ResetPasswordRequired.Value;
                schemaObject.ResetPasswordRequiredSpecified = true;
            }
            else
            {
                schemaObject.ResetPasswordRequiredSpecified = false;
            }

            schemaObject.CustomizationScript = CustomizationScript;
            schemaObject.ComputerName = ComputerName;
            // Links are converted element by element; a null collection leaves schemaObject.Link
            // null.
            if (this.Link != null) {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for(int i1 = 0; i1 < this.Link.Length; i1++) {
                    schemaObject.Link[i1] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i1].GetSchemaObject();
                }
            }
            // Any is passed on as the same array reference.
            schemaObject.Any = ((System.Xml.XmlElement[])(this.Any));
            return schemaObject;
        }

        /// <summary>
        /// Reloads the section with a GET on GetHref and repopulates from the response. Any
        /// exception from the REST call is rethrown as converted by ExceptionUtil.ConvertException
        /// before any field changes, so a failed reload leaves the view as it was.
        /// </summary>
        public override void UpdateViewData()
        {
            GuestCustomizationSectionType updatedSchemaObject;
            try
            {
                updatedSchemaObject = Client.RestClient.GetForObject<GuestCustomizationSectionType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }

            PopulateFromSchemaObject(updatedSchemaObject, Client);
        }

        /// <summary>
        /// Prefers Href and falls back to _originalHref only when Href is null; an empty Href is
        /// still used.
        /// </summary>
        protected internal string GetHref() { return (Href == null) ? _originalHref : Href; }

        /// <summary>
        /// Serializes the current properties and sends them with a PUT. BeforeUpdateServerData
        /// receives the schema object before serialization, so any changes it makes are sent. The
        /// request callback writes the object as GuestCustomizationSectionType through the client's
        /// message converters, and the response is read back as TaskType.
        /// </summary>
        public Task UpdateServerData_Task()
        {
            GuestCustomizationSectionType schemaObject = (GuestCustomizationSectionType)this.GetSchemaObject();
            BeforeUpdateServerData(schemaObject);
            HttpEntityRequestCallback requestCallback = new HttpEntityRequestCallback(schemaObject, typeof(GuestCustomizationSectionType), 
                                                                                      Client.RestClient.MessageConverters);
            MessageConverterResponseExtractor<TaskType> responseExtractor = new 
                MessageConverterResponseExtractor<TaskType>(Client.RestClient.MessageConverters);
            TaskType task;
            try
            {
                // The PUT goes to Href itself, without the _originalHref fallback that GetHref
                // gives UpdateViewData.
                task = Client.RestClient.Execute<TaskType>(Href, HttpMethod.PUT, requestCallback, responseExtractor);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }

            // The returned Task wraps the server's task; the local properties are not refreshed
            // from the server here.
            Task completedTask = new Task(task, Client);
            return completedTask;
        }

        /// <summary>
        /// Blocking form: starts the update and waits on the returned task before returning.
        /// </summary>
        public void UpdateServerData()
        {
            Task taskResult = this.UpdateServerData_Task();
            taskResult.Wait();
        }
    }
}
