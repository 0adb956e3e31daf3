/*
 * Represents the system-wide general settings resource and keeps it in step with the server over
 * REST. UpdateViewData fetches the resource with GET and repopulates this instance through
 * PopulateFromSchemaObject. UpdateServerData turns the current properties into a schema object
 * with GetSchemaObject, sends it with PUT and returns a new instance built from the reply. Three
 * optional values are nullable fields, mapped to the schema's Specified flags in both directions.
 * The remaining methods post to the VC trust store action URLs, and each REST failure is rethrown
 * as the exception ExceptionUtil.ConvertException returns.
 */
using System.Xml;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using Spring.Http;
using Spring.Http.Converters.Xml;
using Schema = EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using GeneralSettingsType = EvteTo.VimAutomation.Cloud.Schema.GeneralSettingsType;
    using LinkType = EvteTo.VimAutomation.Cloud.Schema.LinkType;
    using ResourceType = EvteTo.VimAutomation.Cloud.Schema.ResourceType;
    using VCloudExtensibleType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensibleType;
    using VCloudExtensionType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType;
    using VcTrustStoreUploadSocketType = EvteTo.VimAutomation.Cloud.Schema.VcTrustStoreUploadSocketType;
    using VcTrustStoreUpdateParamsType = EvteTo.VimAutomation.Cloud.Schema.VcTrustStoreUpdateParamsType;

    /// <summary>
    /// Settings are plain fields with pass-through properties. No setter validates or range-checks
    /// its value, so whatever is set is what GetSchemaObject sends.
    /// </summary>
    public class GeneralSettings : Resource
    {

        private int _absoluteSessionTimeoutMinutes;
        private int _activityLogDisplayDays;
        private int _activityLogKeepDays;
        private bool _allowOverlappingExtNets;
        private int _chargebackEventsKeepDays;
        private int _chargebackTablesCleanupJobTimeInSeconds;
        private string _consoleProxyExternalAddress;
        private int _hostCheckDelayInSeconds;
        private int _hostCheckTimeoutSeconds;
        /// <summary>
        /// Nullable because the schema pairs this value with an InstallationIdSpecified flag. Null
        /// stands for "not specified".
        /// </summary>
        private int? _installationId;
        private int _ipReservationTimeoutSeconds;
        private SyslogServerSettings _syslogServerSettings;
        private bool _loginNameOnly;
        private bool _prePopDefaultName;
        private bool _quarantineEnabled;
        private int _quarantineResponseTimeoutSeconds;
        private string _restApiBaseHttpUri;
        private string _restApiBaseUri;
        private string _restApiBaseUriPublicCertChain;
        private int _sessionTimeoutMinutes;
        private bool _showStackTraces;
        private DateTime _syncStartDate;
        private long _syncIntervalInHours;
        private string _systemExternalHttpAddress;
        private string _systemExternalAddress;
        private string _systemExternalAddressPublicCertChain;
        private int _transferSessionTimeoutSeconds;
        private bool _verifyVcCertificates;
        private string _vcTruststorePassword;
        private byte[] _vcTruststoreContents;
        private string _vcTruststoreType;
        private string _vmrcVersion;
        /// <summary>
        /// VerifyVsmCertificates and ElasticAllocationPool follow the same nullable pattern as
        /// _installationId.
        /// </summary>
        private bool? _verifyVsmCertificates;
        private bool? _elasticAllocationPool;

        /// <summary>
        /// Wraps a server response: the base constructor receives the same schema object, then
        /// every setting field is filled from it.
        /// </summary>
        internal GeneralSettings(GeneralSettingsType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base copies the shared resource data first, so the fields below are layered on
            // top of it.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException for any other schema type.
            GeneralSettingsType schemaObject = (GeneralSettingsType) schemaObjectData;
            _absoluteSessionTimeoutMinutes = schemaObject.AbsoluteSessionTimeoutMinutes;
            _activityLogDisplayDays = schemaObject.ActivityLogDisplayDays;
            _activityLogKeepDays = schemaObject.ActivityLogKeepDays;
            _allowOverlappingExtNets = schemaObject.AllowOverlappingExtNets;
            _chargebackEventsKeepDays = schemaObject.ChargebackEventsKeepDays;
            _chargebackTablesCleanupJobTimeInSeconds = schemaObject.ChargebackTablesCleanupJobTimeInSeconds;
            _consoleProxyExternalAddress = schemaObject.ConsoleProxyExternalAddress;
            _hostCheckDelayInSeconds = schemaObject.HostCheckDelayInSeconds;
            _hostCheckTimeoutSeconds = schemaObject.HostCheckTimeoutSeconds;
            // Read only when the Specified flag is set. Otherwise the field keeps its current
            // value, which is null on a new instance, so a response without the value does not
            // overwrite one held earlier.
            if (schemaObject.InstallationIdSpecified)
                _installationId = schemaObject.InstallationId;
            _ipReservationTimeoutSeconds = schemaObject.IpReservationTimeoutSeconds;
            // The nested syslog settings are wrapped in a SyslogServerSettings view tied to the
            // same client.
            _syslogServerSettings = schemaObject.SyslogServerSettings.ConvertFromSchemaObject<SyslogServerSettings>(client);
            _loginNameOnly = schemaObject.LoginNameOnly;
            _prePopDefaultName = schemaObject.PrePopDefaultName;
            _quarantineEnabled = schemaObject.QuarantineEnabled;
            _quarantineResponseTimeoutSeconds = schemaObject.QuarantineResponseTimeoutSeconds;
            _restApiBaseHttpUri = schemaObject.RestApiBaseHttpUri;
            _restApiBaseUri = schemaObject.RestApiBaseUri;
            _restApiBaseUriPublicCertChain = schemaObject.RestApiBaseUriPublicCertChain;
            _sessionTimeoutMinutes = schemaObject.SessionTimeoutMinutes;
            _showStackTraces = schemaObject.ShowStackTraces;
            _syncStartDate = schemaObject.SyncStartDate;
            _syncIntervalInHours = schemaObject.SyncIntervalInHours;
            _systemExternalHttpAddress = schemaObject.SystemExternalHttpAddress;
            _systemExternalAddress = schemaObject.SystemExternalAddress;
            _systemExternalAddressPublicCertChain = schemaObject.SystemExternalAddressPublicCertChain;
            _transferSessionTimeoutSeconds = schemaObject.TransferSessionTimeoutSeconds;
            _verifyVcCertificates = schemaObject.VerifyVcCertificates;
            _vcTruststorePassword = schemaObject.VcTruststorePassword;
            _vcTruststoreContents = schemaObject.VcTruststoreContents;
            _vcTruststoreType = schemaObject.VcTruststoreType;
            _vmrcVersion = schemaObject.VmrcVersion;
            // Same rule as InstallationId: each optional flag is copied only when its Specified
            // flag marks it as present.
            if (schemaObject.VerifyVsmCertificatesSpecified)
                _verifyVsmCertificates = schemaObject.VerifyVsmCertificates;
            if (schemaObject.ElasticAllocationPoolSpecified)
                _elasticAllocationPool = schemaObject.ElasticAllocationPool;
            // Called after every field is assigned, so it runs against the fully refreshed state.
            AfterUpdateFromServer();
        }
        /// <summary>
        /// Creates an instance that knows only its href. All settings stay at their defaults until
        /// UpdateViewData loads them.
        /// </summary>
        public GeneralSettings(string href, CloudClient client): base(href, client)
        {
        }
        /// <summary>
        /// Empty instance with every field at its type default: 0, false, null, and
        /// DateTime.MinValue for SyncStartDate.
        /// </summary>
        public GeneralSettings()
        {
        }
        public int AbsoluteSessionTimeoutMinutes
        {
            get { return _absoluteSessionTimeoutMinutes; }
            set { _absoluteSessionTimeoutMinutes = value; }
        }
        public int ActivityLogDisplayDays
        {
            get { return _activityLogDisplayDays; }
            set { _activityLogDisplayDays = value; }
        }
        public int ActivityLogKeepDays
        {
            get { return _activityLogKeepDays; }
            set { _activityLogKeepDays = value; }
        }
        public bool AllowOverlappingExtNets
        {
            get { return _allowOverlappingExtNets; }
            set { _allowOverlappingExtNets = value; }
        }
        public int ChargebackEventsKeepDays
        {
            get { return _chargebackEventsKeepDays; }
            set { _chargebackEventsKeepDays = value; }
        }
        public int ChargebackTablesCleanupJobTimeInSeconds
        {
            get { return _chargebackTablesCleanupJobTimeInSeconds; }
            set { _chargebackTablesCleanupJobTimeInSeconds = value; }
        }
        public string ConsoleProxyExternalAddress
        {
            get { return _consoleProxyExternalAddress; }
            set { _consoleProxyExternalAddress = value; }
        }
        public int HostCheckDelayInSeconds
        {
            get { return _hostCheckDelayInSeconds; }
            set { _hostCheckDelayInSeconds = value; }
        }
        public int HostCheckTimeoutSeconds
        {
            get { return _hostCheckTimeoutSeconds; }
            set { _hostCheckTimeoutSeconds = value; }
        }
        /// <summary>
        /// Null means not specified. GetSchemaObject maps this to InstallationIdSpecified being
        /// false.
        /// </summary>
        public int? InstallationId
        {
            get { return _installationId; }
            set { _installationId = value; }
        }
        public int IpReservationTimeoutSeconds
        {
            get { return _ipReservationTimeoutSeconds; }
            set { _ipReservationTimeoutSeconds = value; }
        }
        public SyslogServerSettings SyslogServerSettings
        {
            get { return _syslogServerSettings; }
            set { _syslogServerSettings = value; }
        }
        public bool LoginNameOnly
        {
            get { return _loginNameOnly; }
            set { _loginNameOnly = value; }
        }
        public bool PrePopDefaultName
        {
            get { return _prePopDefaultName; }
            set { _prePopDefaultName = value; }
        }
        public bool QuarantineEnabled
        {
            get { return _quarantineEnabled; }
            set { _quarantineEnabled = value; }
        }
        public int QuarantineResponseTimeoutSeconds
        {
            get { return _quarantineResponseTimeoutSeconds; }
            set { _quarantineResponseTimeoutSeconds = value; }
        }
        public string RestApiBaseHttpUri
        {
            get { return _restApiBaseHttpUri; }
            set { _restApiBaseHttpUri = value; }
        }
        public string RestApiBaseUri
        {
            get { return _restApiBaseUri; }
            set { _restApiBaseUri = value; }
        }
        public string RestApiBaseUriPublicCertChain
        {
            get { return _restApiBaseUriPublicCertChain; }
            set { _restApiBaseUriPublicCertChain = value; }
        }
        public int SessionTimeoutMinutes
        {
            get { return _sessionTimeoutMinutes; }
            set { _sessionTimeoutMinutes = value; }
        }
        public bool ShowStackTraces
        {
            get { return _showStackTraces; }
            set { _showStackTraces = value; }
        }
        public DateTime SyncStartDate
        {
            get { return _syncStartDate; }
            set { _syncStartDate = value; }
        }
        public long SyncIntervalInHours
        {
            get { return _syncIntervalInHours; }
            set { _syncIntervalInHours = value; }
        }
        public string SystemExternalHttpAddress
        {
            get { return _systemExternalHttpAddress; }
            set { _systemExternalHttpAddress = value; }
        }
        public string SystemExternalAddress
        {
            get { return _systemExternalAddress; }
            set { _systemExternalAddress = value; }
        }
        public string SystemExternalAddressPublicCertChain
        {
            get { return _systemExternalAddressPublicCertChain; }
            set { _systemExternalAddressPublicCertChain = value; }
        }
        public int TransferSessionTimeoutSeconds
        {
            get { return _transferSessionTimeoutSeconds; }
            set { _transferSessionTimeoutSeconds = value; }
        }
        public bool VerifyVcCertificates
        {
            get { return _verifyVcCertificates; }
            set { _verifyVcCertificates = value; }
        }
        public string VcTruststorePassword
        {
            get { return _vcTruststorePassword; }
            set { _vcTruststorePassword = value; }
        }
        public byte[] VcTruststoreContents
        {
            get { return _vcTruststoreContents; }
            set { _vcTruststoreContents = value; }
        }
        public string VcTruststoreType
        {
            get { return _vcTruststoreType; }
            set { _vcTruststoreType = value; }
        }
        public string VmrcVersion
        {
            get { return _vmrcVersion; }
            set { _vmrcVersion = value; }
        }
        public bool? VerifyVsmCertificates
        {
            get { return _verifyVsmCertificates; }
            set { _verifyVsmCertificates = value; }
        }
        public bool? ElasticAllocationPool
        {
            get { return _elasticAllocationPool; }
            set { _elasticAllocationPool = value; }
        }
        /// <summary>
        /// Builds a new schema object from the current property values. This includes the href, the
        /// type, the extensions and the links held by the base, so the result can serve directly as
        /// the PUT body.
        /// </summary>
        internal override object GetSchemaObject()
        {
            GeneralSettingsType schemaObject = new GeneralSettingsType();
            schemaObject.type = Type;
            schemaObject.href = Href;
            schemaObject.AnyAttr = (XmlAttribute[]) AnyAttr;
            // A null extension array stays unset; otherwise each element is converted by its own
            // GetSchemaObject into a new array of the same length.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                schemaObject.VCloudExtension[i] = (VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // Links follow the same rule: a null array stays unset, and otherwise each link is
            // converted one by one.
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                schemaObject.Link[i] = (LinkType) this.Link[i].GetSchemaObject();
                }
            }
            schemaObject.AbsoluteSessionTimeoutMinutes = AbsoluteSessionTimeoutMinutes;
            schemaObject.ActivityLogDisplayDays = ActivityLogDisplayDays;
            schemaObject.ActivityLogKeepDays = ActivityLogKeepDays;
            schemaObject.AllowOverlappingExtNets = AllowOverlappingExtNets;
            schemaObject.ChargebackEventsKeepDays = ChargebackEventsKeepDays;
            schemaObject.ChargebackTablesCleanupJobTimeInSeconds = ChargebackTablesCleanupJobTimeInSeconds;
            schemaObject.ConsoleProxyExternalAddress = ConsoleProxyExternalAddress;
            schemaObject.HostCheckDelayInSeconds = HostCheckDelayInSeconds;
            schemaObject.HostCheckTimeoutSeconds = HostCheckTimeoutSeconds;
            // Example: InstallationId 7 sends 7 with the flag true. Null sets only the flag to
            // false and leaves the schema's InstallationId at its default, so an absent value can
            // be told apart from an explicit 0.
            if (InstallationId != null)
            {
                schemaObject.InstallationId = InstallationId.Value;
                schemaObject.InstallationIdSpecified = true;
            }
            else
            {
                schemaObject.InstallationIdSpecified = false;
            }
            schemaObject.IpReservationTimeoutSeconds = IpReservationTimeoutSeconds;
            // A null SyslogServerSettings is not assigned, rather than calling GetSchemaObject on
            // null.
            if (SyslogServerSettings != null)
                schemaObject.SyslogServerSettings = (Schema.SyslogServerSettingsType)SyslogServerSettings.GetSchemaObject();
            schemaObject.LoginNameOnly = LoginNameOnly;
            schemaObject.PrePopDefaultName = PrePopDefaultName;
            schemaObject.QuarantineEnabled = QuarantineEnabled;
            schemaObject.QuarantineResponseTimeoutSeconds = QuarantineResponseTimeoutSeconds;
            schemaObject.RestApiBaseHttpUri = RestApiBaseHttpUri;
            schemaObject.RestApiBaseUri = RestApiBaseUri;
            schemaObject.RestApiBaseUriPublicCertChain = RestApiBaseUriPublicCertChain;
            schemaObject.SessionTimeoutMinutes = SessionTimeoutMinutes;
            schemaObject.ShowStackTraces = ShowStackTraces;
            schemaObject.SyncStartDate = SyncStartDate;
            schemaObject.SyncIntervalInHours = SyncIntervalInHours;
            schemaObject.SystemExternalHttpAddress = SystemExternalHttpAddress;
            schemaObject.SystemExternalAddress = SystemExternalAddress;
            schemaObject.SystemExternalAddressPublicCertChain = SystemExternalAddressPublicCertChain;
            schemaObject.TransferSessionTimeoutSeconds = TransferSessionTimeoutSeconds;
            schemaObject.VerifyVcCertificates = VerifyVcCertificates;
            schemaObject.VcTruststorePassword = VcTruststorePassword;
            schemaObject.VcTruststoreContents = VcTruststoreContents;
            schemaObject.VcTruststoreType = VcTruststoreType;
            schemaObject.VmrcVersion = VmrcVersion;
            // Both optional booleans use the same mapping as InstallationId, so null stays
            // distinct from an explicit false.
            if (VerifyVsmCertificates != null)
            {
                schemaObject.VerifyVsmCertificates = VerifyVsmCertificates.Value;
                schemaObject.VerifyVsmCertificatesSpecified = true;
            }
            else
            {
                schemaObject.VerifyVsmCertificatesSpecified = false;
            }
            if (ElasticAllocationPool != null)
            {
                schemaObject.ElasticAllocationPool = ElasticAllocationPool.Value;
                schemaObject.ElasticAllocationPoolSpecified = true;
            }
            else
            {
                schemaObject.ElasticAllocationPoolSpecified = false;
            }
            return schemaObject;
        }
        /// <summary>
        /// Refreshes this instance in place: GET on GetHref(), then PopulateFromSchemaObject
        /// overwrites the fields. Unsaved edits made through the setters are lost, except the three
        /// optional values when the response omits them.
        /// </summary>
        public override void UpdateViewData()
        {
            GeneralSettingsType schemaObject;
            try {
                schemaObject = Client.RestClient.GetForObject<GeneralSettingsType>(GetHref());
            } catch (Exception e) {
                // The caught exception and the client go to ExceptionUtil.ConvertException, and
                // its result is what gets thrown. PopulateFromSchemaObject is not reached on
                // failure.
                throw ExceptionUtil.ConvertException(e, Client);
            }
            PopulateFromSchemaObject(schemaObject, Client);
        }
        /// <summary>
        /// Sends the current property values with PUT to Href and returns a new GeneralSettings
        /// built from the server's reply. This method does not repopulate this instance from that
        /// reply.
        /// </summary>
        public GeneralSettings UpdateServerData()
        {
            GeneralSettingsType schemaObject = (GeneralSettingsType) GetSchemaObject();
            // The hook receives the schema object after it is built and before it is serialized,
            // so any change it makes is part of what gets sent.
            BeforeUpdateServerData(schemaObject);
            // The callback writes the body as GeneralSettingsType and the extractor reads the
            // reply back. Both use the rest client's own message converters.
            HttpEntityRequestCallback requestCallback = new HttpEntityRequestCallback(schemaObject, typeof(GeneralSettingsType), Client.RestClient.MessageConverters);
            MessageConverterResponseExtractor<GeneralSettingsType> responseExtractor = new MessageConverterResponseExtractor<GeneralSettingsType>(Client.RestClient.MessageConverters);
            GeneralSettingsType responseSchemaObject;
            try {
                // A failed PUT is converted and rethrown before any new instance is built.
                responseSchemaObject = Client.RestClient.Execute<GeneralSettingsType>(Href, HttpMethod.PUT, requestCallback, responseExtractor);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            GeneralSettings settings = new GeneralSettings(responseSchemaObject, Client);
            return settings;
        }

                /// <summary>
                /// Posts a null body to the reset action URL. Nothing is returned and no local
                /// field is changed.
                /// </summary>
                public virtual void ResetVcTrustsore()
        {
            object body = null;
            // The action URL is composed from the client's base address, this object's Href and
            // the fixed action path.
            String href =
                CommonUtils.ComposeOperationHref(
                    Client.RestClient.BaseAddress.AbsoluteUri,
                    Href,
                        "/admin/extension/settings/general/action/resetVcTrustsore");
            try
            {
                Client.RestClient.PostForMessage(href, body);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// Starts a trust store update with the given type, password and optional size, then
        /// returns an upload socket view wrapping the server's reply.
        /// </summary>
        public virtual VcTrustStoreUploadSocket UpdateVcTrustsore(string type, string password, long? fileSize)
        {
                VcTrustStoreUpdateParamsType body = new VcTrustStoreUpdateParamsType();
                body.type = type;
                body.password = password;
                // Example: fileSize 4096 sets fileSizeSpecified to true and fileSize to 4096. Null
                // sets only the flag to false, so the size is marked absent rather than sent as 0.
                body.fileSizeSpecified = fileSize != null;
                if (fileSize != null)
                {
                    body.fileSize = (long)fileSize;
                }
            VcTrustStoreUploadSocketType result;
            String href =
                CommonUtils.ComposeOperationHref(
                    Client.RestClient.BaseAddress.AbsoluteUri,
                    Href,
                        "/admin/extension/settings/general/action/updateVcTrustsore");
            try
            {
                // POSTs to the same action path the other overload uses; on failure the converted
                // exception is thrown and no socket is built.
                result = Client.RestClient.PostForObject<VcTrustStoreUploadSocketType>(href, body);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            // The reply is wrapped in a VcTrustStoreUploadSocket bound to the same CloudClient.
            VcTrustStoreUploadSocket client = new VcTrustStoreUploadSocket(result, Client);
            return client;
        }

        /// <summary>
        /// Sends the same request as the overload above, except that the body is converted from a
        /// ready-made VcTrustStoreUpdateParams view.
        /// </summary>
        public virtual VcTrustStoreUploadSocket UpdateVcTrustsore(VcTrustStoreUpdateParams vcTrustStoreUpdateParams)
        {
            VcTrustStoreUpdateParamsType body = vcTrustStoreUpdateParams.ConvertSingleObjectToSchemaObject<VcTrustStoreUpdateParamsType>();
            VcTrustStoreUploadSocketType result;
            String href =
                CommonUtils.ComposeOperationHref(
                    Client.RestClient.BaseAddress.AbsoluteUri,
                    Href,
                        "/admin/extension/settings/general/action/updateVcTrustsore");
            try
            {
                result = Client.RestClient.PostForObject<VcTrustStoreUploadSocketType>(href, body);
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            VcTrustStoreUploadSocket client = new VcTrustStoreUploadSocket(result, Client);
            return client;
        }
    }
}
