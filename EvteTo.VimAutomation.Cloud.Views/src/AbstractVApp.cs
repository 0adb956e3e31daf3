using System;
using EvteTo.VimAutomation.Cloud.Views.Util;
using Task = EvteTo.VimAutomation.Cloud.Views.Task;
using Spring.Rest.Client.Support;
using Spring.Rest.Client;
using Spring.Http;
using Error = EvteTo.VimAutomation.Cloud.Views.Error;

namespace EvteTo.VimAutomation.Cloud.Views
{
    #region Classes

    // ReSharper disable RedundantUsingDirective
    using System.ComponentModel;
    using System.Xml.Serialization;

    // ReSharper restore RedundantUsingDirective
    public abstract class AbstractVApp : ResourceEntity {
        
        // ReSharper disable InconsistentNaming

        private System.Nullable<bool> _deployed;

        private Reference _vAppParent;

        private OvfEnvelopeSection[] _section;

        private System.Nullable<System.DateTime> _dateCreated;
        
        // ReSharper restore InconsistentNaming

        internal AbstractVApp(EvteTo.VimAutomation.Cloud.Schema.AbstractVAppType schemaObject, CloudClient client) : base(schemaObject, client) {
            // Fills the fields declared here from the same schema object that was handed to the
            // base constructor.
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Copies server data into this view. It is called from the constructor and again on every
        /// refresh through UpdateViewData, so it must tolerate overwriting fields set by an earlier
        /// call.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            // The base fields are filled first, so anything the base class sets up is already
            // present before the vApp-specific fields are read.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The cast throws InvalidCastException if a schema object of another type is passed.
            // Callers must supply an AbstractVAppType or a type derived from it.
            EvteTo.VimAutomation.Cloud.Schema.AbstractVAppType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AbstractVAppType) schemaObjectData;
            // XmlSerializer's "Specified" convention marks whether the element was present. When
            // it is absent, _deployed is left as it was, so a refresh does not clear a value read
            // earlier.
            if (schemaObject.deployedSpecified) { _deployed = schemaObject.deployed; }
            // Unlike the optional fields around it, this reference is assigned on every call,
            // whatever the converter returns for a missing VAppParent.
            _vAppParent = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VAppParent, client);
            // The array keeps the length and order of the schema items, so an index into Section
            // matches an index into Items. If Items is null, the previous _section is kept. An
            // empty Items array yields an empty _section, not null.
            if (schemaObject.Items != null) { _section = new OvfEnvelopeSection[schemaObject.Items.Length]; for (int itemIndex = 0; itemIndex < schemaObject.Items.Length; itemIndex++) { _section[itemIndex] = SchemaConvertable.ConvertFromSchemaObject<OvfEnvelopeSection>(schemaObject.Items[itemIndex], client); } }
            // This follows the same rule as Deployed: an absent DateCreated leaves the earlier
            // value in place.
            if (schemaObject.DateCreatedSpecified) { _dateCreated = schemaObject.DateCreated; }
            // This runs last, so every field above already holds the new server values when the
            // hook executes.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a view that knows only its Href. The fields stay unset until UpdateViewData
        /// fetches the entity.
        /// </summary>
        public AbstractVApp(string href, CloudClient client) : base(href, client) {
        }

        /// <summary>
        /// The parameterless constructor leaves Client and Href unset. Operations that build URLs
        /// from them cannot be used until those are assigned.
        /// </summary>
        public AbstractVApp() {
        }

        // ReSharper disable InconsistentNaming
        public System.Nullable<bool> Deployed {
            get {
                return this._deployed;
            }
            set {
                this._deployed = value;
            }
        }

        public Reference VAppParent {
            get {
                return this._vAppParent;
            }
            set {
                this._vAppParent = value;
            }
        }

        /// <summary>
        /// Each element is converted from the schema item at the same index when the view is
        /// populated.
        /// </summary>
        public OvfEnvelopeSection[] Section {
            get {
                return this._section;
            }
            set {
                this._section = value;
            }
        }

        /// <summary>
        /// Null means the server did not send a creation date.
        /// </summary>
        public System.Nullable<System.DateTime> DateCreated {
            get {
                return this._dateCreated;
            }
            set {
                this._dateCreated = value;
            }
        }
        
        // ReSharper restore InconsistentNaming

        #region View operations

        /// <summary>Updates the view so that it reflects the latest server state.</summary>
        public override void UpdateViewData() {
            // The GET fetches the full representation at this entity's Href. Its result replaces
            // the view's fields through PopulateFromSchemaObject.
            EvteTo.VimAutomation.Cloud.Schema.AbstractVAppType schemaObject;
            try {
                // A fetch failure is converted through ExceptionUtil so callers see the client's
                // own exception types rather than raw REST errors.
                schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.AbstractVAppType>(GetHref());
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            // This runs outside the try block, so errors raised while copying the data are not
            // passed through ExceptionUtil.
            PopulateFromSchemaObject(schemaObject, Client);
        }

        #endregion

        #region Linked operations

        /// <summary>Creates the metadata and returns a task.</summary>
        public virtual Task CreateMetadata_Task(Metadata metadata) {
            // The metadata is converted to its schema form before the URL is built, so a
            // conversion error surfaces before any request is sent.
            EvteTo.VimAutomation.Cloud.Schema.MetadataType metadataObject = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MetadataType>(metadata);
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // The "{id}" template is resolved against the client's base address and this entity's
            // Href. Other operations in this class build their URLs the same way.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/metadata");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, metadataObject);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            // The returned Task wraps the server's task record. The metadata is not in place until
            // that task completes.
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Creates the metadata and waits until the task completes.</summary>
        public void CreateMetadata(Metadata metadata) {
            Task task = CreateMetadata_Task(metadata);
            // Wait blocks the calling thread until the server-side task finishes.
            task.Wait();
        }

        /// <summary>Deletes the entity and returns a task.</summary>
        public Task Delete_Task() {
            // An explicit Accept header for TaskType is needed because this DELETE goes through
            // the general Execute call. That call has no typed helper that would negotiate the
            // response format on its own.
            AcceptHeaderRequestCallback requestCallback = new AcceptHeaderRequestCallback(typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType), Client.RestClient.MessageConverters);
            // The extractor parses the DELETE response body into the task record with the client's
            // registered converters.
            MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType> responseExtractor = new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            try {
                // The request goes to Href itself, not to a composed operation URL. Deleting the
                // resource is a DELETE on its own address.
                taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Href, HttpMethod.DELETE, requestCallback, responseExtractor);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            // The entity still exists on the server until this task finishes.
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Deletes the entity and waits until it has been completely deleted.</summary>
        public void Delete() {
            Task task = Delete_Task();
            task.Wait();
        }

        /// <summary>Extends the base entity.</summary>
        public virtual CurrentUsage GetMetricsCurrent() {
            // BuildUrl appends the path to this entity's Href, unlike the action URLs, which are
            // composed from the base address and an "{id}" template.
            string locationHref = CommonUtils.BuildUrl(Href, "/metrics/current");
            try {
                // The cast sits inside the try block, so a view of an unexpected type surfaces as
                // InvalidCastException passed through ExceptionUtil.
                return (CurrentUsage) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Extends the base entity.</summary>
        public virtual HistoricUsage GetMetricsHistoric() {
            string locationHref = CommonUtils.BuildUrl(Href, "/metrics/historic");
            try {
                return (HistoricUsage) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the last compliance result for this vapp. This is only supported for vapps containing a single vm and not based on any template. If the vapp is not operating under a compliance policy or if a policy scan has not been run this returns an error response. A policy scan is typically run once every 24 hours.</summary>
        public virtual ComplianceResult GetComplianceResult() {
            string locationHref = CommonUtils.BuildUrl(Href, "/complianceResult");
            try {
                // Per the summary, the server answers with an error when no policy scan has run,
                // and that error arrives here as a converted exception.
                return (ComplianceResult) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the access control parameters for this vApp.  If an _accessSettings_ element is not present, the resource is inheriting access settings from its parent container, which ultimately inherits from the _OrgVdc_ containing this _vApp_.</summary>
        public virtual ControlAccessParams GetControlAccess() {
            string locationHref = CommonUtils.BuildUrl(Href, "/controlAccess");
            try {
                // The absence of access settings in the result means inheritance from the parent
                // container, not an empty access list.
                return (ControlAccessParams) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the guest operating system customization settings for this vApp. In the response the Link element of type __application/vnd.evteto.vcloud.guestCustomizationSection+xml__ defines the URL for the guest operating system customization settings for this vApp.</summary>
        public virtual GuestCustomizationSection GetGuestCustomizationSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/guestCustomizationSection");
            try {
                return (GuestCustomizationSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>The vApp lease settings section.</summary>
        public virtual LeaseSettingsSection GetLeaseSettingsSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/leaseSettingsSection");
            try {
                return (LeaseSettingsSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves metadata associated with this vApp.</summary>
        public virtual Metadata GetMetadata() {
            string locationHref = CommonUtils.BuildUrl(Href, "/metadata");
            try {
                return (Metadata) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the network configuration for this vApp. In the response the Link element of type __application/vnd.evteto.vcloud.networkConfigSection+xml__ defines the URL for the network configuration.</summary>
        public virtual NetworkConfigSection GetNetworkConfigSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/networkConfigSection");
            try {
                return (NetworkConfigSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Represents the network connection section of a vApp.</summary>
        public virtual NetworkConnectionSection GetNetworkConnectionSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/networkConnectionSection");
            try {
                return (NetworkConnectionSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves information about the domains for vApp networks. In the response the Link element of type __application/vnd.evteto.vcloud.networkSection+xml__ defines the URL where the network section is available.</summary>
        public virtual OvfNetworkSection GetNetworkSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/networkSection");
            try {
                return (OvfNetworkSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves information about the guest operating system. This can significantly affect runtime behavior of vApp network interfaces.</summary>
        public virtual OvfOperatingSystemSection GetOperatingSystemSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/operatingSystemSection");
            try {
                return (OvfOperatingSystemSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the owner of this vApp.</summary>
        public virtual Owner GetOwner() {
            string locationHref = CommonUtils.BuildUrl(Href, "/owner");
            try {
                return (Owner) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves the product sections for the specified vApp. Product sections are specific to the guest OS running inside vApp virtual machines. Product sections are used for initial guest OS configuration and also for providing OVF-based information to running workloads about the vApp. In the response the Link element of type __application/vnd.evteto.vcloud.productSections+xml__ defines the URL for the product sections.</summary>
        public virtual ProductSectionList GetProductSections() {
            string locationHref = CommonUtils.BuildUrl(Href, "/productSections");
            try {
                return (ProductSectionList) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves pending VM questions and available answers for this vApp. Questions are exposed only when there is a pending question on a child VM and the VM is blocked due to this pending question.</summary>
        public virtual VmPendingQuestion GetQuestion() {
            string locationHref = CommonUtils.BuildUrl(Href, "/question");
            try {
                // The server exposes a question only while a child VM is blocked on one. Per the
                // summary, there is otherwise nothing pending to return.
                return (VmPendingQuestion) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves information about the runtime state for this vApp. In the response the Link element of type __application/vnd.evteto.vcloud.runtimeInfoSection+xml__ defines the URL for the runtime information.</summary>
        public virtual RuntimeInfoSection GetRuntimeInfoSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/runtimeInfoSection");
            try {
                return (RuntimeInfoSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Retrieves information about the snapshots for this vApp. If the caller has viewOwnVapp privileges, the access control for this vApp is checked. If neither, vCloud director returns an error.</summary>
        public virtual SnapshotSection GetSnapshotSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/snapshotSection");
            try {
                return (SnapshotSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Represents information about vApp startup.</summary>
        public virtual OvfStartupSection GetStartupSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/startupSection");
            try {
                return (OvfStartupSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Represents the virtual hardware required by a vApp and contained virtual machines.  The virtual hardware section is composed of a set of RASD items, one for each resource. Device items are required for each device attached to every virtual machine contained in this vApp.</summary>
        public virtual OvfVirtualHardwareSection GetVirtualHardwareSection() {
            string locationHref = CommonUtils.BuildUrl(Href, "/virtualHardwareSection");
            try {
                return (OvfVirtualHardwareSection) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Represents the desired set of virtual machine capabilities.</summary>
        public virtual VmCapabilities GetVmCapabilities() {
            string locationHref = CommonUtils.BuildUrl(Href, "/vmCapabilities");
            try {
                return (VmCapabilities) Client.GetView(locationHref);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }
 
        /// <summary>Acquires an MKS ticket for the vApp.</summary>
        public virtual MksTicket AcquireMksTicket() {
            // A null body sends the POST without a payload. The action needs only the URL.
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.MksTicketType mksTicketData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/screen/action/acquireMksTicket");
            try {
                // The response is parsed as a ticket, not as a task, so there is nothing to wait
                // on.
                mksTicketData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.MksTicketType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            // The ticket is returned as soon as the server answers.
            MksTicket mksTicket = new MksTicket(mksTicketData, Client);
            return mksTicket;
        }

        /// <summary>Acquires a ticket for the vApp.</summary>
        public virtual ScreenTicket AcquireTicket() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType screenTicketData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/screen/action/acquireTicket");
            try {
                screenTicketData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.ScreenTicketType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            ScreenTicket screenTicket = new ScreenTicket(screenTicketData, Client);
            return screenTicket;
        }

        /// <summary>Attaches a disk to the vApp.</summary>
        public virtual Task Attach_Task(System.Nullable<int> busNumber, System.Nullable<int> unitNumber, Reference disk) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType data = new EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType();
            // Under XmlSerializer's "Specified" convention, a null bus number makes the element
            // omitted from the request rather than sent as 0.
            data.BusNumberSpecified = busNumber != null;
            if (busNumber != null) { data.BusNumber = busNumber.Value; }
            // This works the same way as the bus number: a null unit number is omitted, not sent
            // as 0.
            data.UnitNumberSpecified = unitNumber != null;
            if (unitNumber != null) { data.UnitNumber = unitNumber.Value; }
            // The disk reference is converted whether or not it is null. The converter decides how
            // null is represented.
            data.Disk = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(disk);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // Attach and Detach build the same DiskAttachOrDetachParams body and differ only in
            // the action path.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/disk/action/attach");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Attaches a disk to the vApp and blocks until the task completes.</summary>
        public void Attach(System.Nullable<int> busNumber, System.Nullable<int> unitNumber, Reference disk) {
            Task task = Attach_Task(busNumber, unitNumber, disk);
            task.Wait();
        }

        /// <summary>Attaches a disk to this entity.</summary>
        public virtual Task Attach_Task(DiskAttachOrDetachParams diskAttachOrDetachParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType>(diskAttachOrDetachParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/disk/action/attach");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Checks compliance of the vApp.</summary>
        public virtual Task CheckCompliance_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // The vApp-level check-compliance action takes no body and returns a task.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/checkCompliance");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Checks compliance of the vApp and blocks until the task completes.</summary>
        public void CheckCompliance() {
            Task task = CheckCompliance_Task();
            task.Wait();
        }

        /// <summary>Consolidates each virtual machine in the vApp. The consoldidation operation is applicable only when the storage profile for each virtual machine is associated with a virtual datacenter in the vCloud.</summary>
        public virtual Task Consolidate_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/consolidate");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Consolidates each virtual machine in the vApp. The consoldidation operation is applicable only when the storage profile for each virtual machine is associated with a virtual datacenter in the vCloud. Blocks while the task completes.</summary>
        public void Consolidate() {
            Task task = Consolidate_Task();
            task.Wait();
        }

        /// <summary>Shares a vApp with everyone in your organization or with specific groups and individuals.</summary>
        public virtual ControlAccessParams ControlAccess(bool isSharedToEveryone, string everyoneAccessLevel, AccessSettings accessSettings) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType data = new EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType();
            // IsSharedToEveryone is a plain bool with no Specified flag, so it is always sent,
            // including false.
            data.IsSharedToEveryone = isSharedToEveryone;
            // The access level string is passed through unchanged. The client does not check its
            // value.
            data.EveryoneAccessLevel = everyoneAccessLevel;
            data.AccessSettings = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.AccessSettingsType>(accessSettings);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType controlAccessParamsData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/controlAccess");
            try {
                // The response is the resulting access control state, not a task. It takes effect
                // when the call returns.
                controlAccessParamsData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            ControlAccessParams controlAccessParams = new ControlAccessParams(controlAccessParamsData, Client);
            return controlAccessParams;
        }

        /// <summary>Shares a vApp with everyone in your organization or with specific groups and individuals.</summary>
        public virtual ControlAccessParams ControlAccess(ControlAccessParams controlAccessParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType>(controlAccessParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType returnData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/controlAccess");
            try {
                returnData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            ControlAccessParams controlAccessParamsReturn = new ControlAccessParams(returnData, Client);
            return controlAccessParamsReturn;
        }

        /// <summary>Creates a snapshot of the vApp's current state and writes it to the specified file in the catalog.</summary>
        public virtual Task CreateSnapshot_Task(System.Nullable<bool> memory, System.Nullable<bool> quiesce, string name, string description) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType data = new EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType();
            // A null memory or quiesce value leaves the element out of the request, so the
            // server's own default applies.
            data.memorySpecified = memory != null;
            if (memory != null) { data.memory = memory.Value; }
            data.quiesceSpecified = quiesce != null;
            if (quiesce != null) { data.quiesce = quiesce.Value; }
            // Name and description are copied as given. A null string is simply not serialized.
            data.name = name;
            data.Description = description;
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/createSnapshot");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Creates a snapshot of the vApp's current state. Blocks while the task completes.</summary>
        public void CreateSnapshot(System.Nullable<bool> memory, System.Nullable<bool> quiesce, string name, string description) {
            Task task = CreateSnapshot_Task(memory, quiesce, name, description);
            task.Wait();
        }

        /// <summary>Creates a snapshot of the vApp's current state and writes it to the specified file in the catalog.</summary>
        public virtual Task CreateSnapshot_Task(CreateSnapshotParams createSnapshotParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType>(createSnapshotParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/createSnapshot");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Enables customizations in every virtual machine in the vApp and forces recustomization as a part of the next power-on operation.  Use this operation when you must recustomize the guest OS in all of the vApp's virtual machines. A best practice is to perform this operation when the connection to all virtual machines is lost, for example, when you reset the vm.  When this operation completes the results are immediate and vCloud Director has completed the requested actions.  It is not necessary to monitor for a task.</summary>
        public virtual void CustomizeAtNextPowerOn() {
            // The server completes this action synchronously, so the response is read as a plain
            // message and no task is returned.
            object data = null;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/customizeAtNextPowerOn");
            try {
                // PostForMessage does not parse the response body. Only HTTP failure, converted
                // below, signals an error.
                Client.RestClient.PostForMessage(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Deploys a vApp and returns a task.</summary>
        public virtual Task Deploy_Task(System.Nullable<bool> powerOn, System.Nullable<bool> forceCustomization, System.Nullable<int> deploymentLeaseSeconds) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.DeployVAppParamsType data = new EvteTo.VimAutomation.Cloud.Schema.DeployVAppParamsType();
            // Every deploy argument is optional. Each null one is omitted through its Specified
            // flag. For example, Deploy(true, null, 3600) sends powerOn=true and
            // deploymentLeaseSeconds=3600 and leaves forceCustomization out.
            data.powerOnSpecified = powerOn != null;
            if (powerOn != null) { data.powerOn = powerOn.Value; }
            data.forceCustomizationSpecified = forceCustomization != null;
            if (forceCustomization != null) { data.forceCustomization = forceCustomization.Value; }
            // The lease is in seconds, so 3600 requests one hour. The value is sent unchecked,
            // including zero or negative numbers.
            data.deploymentLeaseSecondsSpecified = deploymentLeaseSeconds != null;
            if (deploymentLeaseSeconds != null) { data.deploymentLeaseSeconds = deploymentLeaseSeconds.Value; }
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/deploy");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Deploys a vApp and waits until it is deployed.</summary>
        public void Deploy(System.Nullable<bool> powerOn, System.Nullable<bool> forceCustomization, System.Nullable<int> deploymentLeaseSeconds) {
            Task task = Deploy_Task(powerOn, forceCustomization, deploymentLeaseSeconds);
            task.Wait();
        }

        /// <summary>Deploys a vApp, powering it on or not, and returns a task; the
        /// customization and lease are left to the server.</summary>
        public virtual Task Deploy_Task(System.Nullable<bool> powerOn) {
            return Deploy_Task(powerOn, null, null);
        }

        /// <summary>Deploys a vApp and returns a task.</summary>
        public virtual Task Deploy_Task(DeployVAppParams deployVAppParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.DeployVAppParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.DeployVAppParamsType>(deployVAppParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/deploy");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Detaches a disk from the vApp.</summary>
        public virtual Task Detach_Task(System.Nullable<int> busNumber, System.Nullable<int> unitNumber, Reference disk) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType data = new EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType();
            data.BusNumberSpecified = busNumber != null;
            if (busNumber != null) { data.BusNumber = busNumber.Value; }
            data.UnitNumberSpecified = unitNumber != null;
            if (unitNumber != null) { data.UnitNumber = unitNumber.Value; }
            data.Disk = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(disk);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/disk/action/detach");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Detaches a disk from the vApp and blocks until the task completes.</summary>
        public void Detach(System.Nullable<int> busNumber, System.Nullable<int> unitNumber, Reference disk) {
            Task task = Detach_Task(busNumber, unitNumber, disk);
            task.Wait();
        }

        /// <summary>Detaches a disk from this entity.</summary>
        public virtual Task Detach_Task(DiskAttachOrDetachParams diskAttachOrDetachParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.DiskAttachOrDetachParamsType>(diskAttachOrDetachParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/disk/action/detach");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Disables downloading of the vApp. Once disabled, the vApp cannot be dowloaded until _enableDownload_ action is performed.</summary>
        public virtual void DisableDownload() {
            // Disabling download is answered synchronously. Enabling it, by contrast, returns a
            // task, so the two are not symmetrical.
            object data = null;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/disableDownload");
            try {
                Client.RestClient.PostForMessage(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Disables nested hypervisors for the vApp.</summary>
        public virtual Task DisableNestedHypervisor_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/disableNestedHypervisor");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Disables nested hypervisors for the vApp and blocks until the task completes.</summary>
        public void DisableNestedHypervisor() {
            Task task = DisableNestedHypervisor_Task();
            task.Wait();
        }

        /// <summary>Discards the suspended state of the vApp.</summary>
        public virtual Task DiscardSuspendedState_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/discardSuspendedState");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Discards the suspended state of the vApp and blocks until the task completes.</summary>
        public void DiscardSuspendedState() {
            Task task = DiscardSuspendedState_Task();
            task.Wait();
        }

        /// <summary>Ejects a CD/DVD from the vApp.</summary>
        public virtual Task EjectMedia_Task(Reference media) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType data = new EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType();
            // Insert and eject send the same body shape and differ only in the action path.
            data.Media = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(media);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/media/action/ejectMedia");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Ejects a CD/DVD from the vApp and blocks until the task completes.</summary>
        public void EjectMedia(Reference media) {
            Task task = EjectMedia_Task(media);
            task.Wait();
        }

        /// <summary>Ejects a CD/DVD from this entity.</summary>
        public virtual Task EjectMedia_Task(MediaInsertOrEjectParams mediaInsertOrEjectParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType>(mediaInsertOrEjectParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/media/action/ejectMedia");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Enables downloading of the vApp. Once enabled, the vApp can be downloaded until disableDownload action is performed.</summary>
        public virtual Task EnableDownload_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // This returns a task, unlike DisableDownload, which completes with the response.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/enableDownload");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Enables downloading of the vApp and blocks until the task completes.</summary>
        public void EnableDownload() {
            Task task = EnableDownload_Task();
            task.Wait();
        }

        /// <summary>Enables nested hypervisors for the vApp.</summary>
        public virtual Task EnableNestedHypervisor_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/enableNestedHypervisor");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Enables nested hypervisors for the vApp and blocks until the task completes.</summary>
        public void EnableNestedHypervisor() {
            Task task = EnableNestedHypervisor_Task();
            task.Wait();
        }

        /// <summary>Enters maintenance mode. Invalid combination of options will result only into some or none of the requested options being achieved. It is the responsibility of the caller to perform validation checks before issuing a request.  The Main scenarios for maintenance mode are-  1. Power off the VM and discard its state.  2. Perform host maintenance, which might result in VM migration if virtual machines are deployed and fit migration spec.  3. Perform host upgrade of undeployed or suspended VMs. As a result the processor might have to be upgraded, which can break some VM cpu specs.  This case might be one that requires human intervention to prevent against loss of protected VMs. In one such case, protected VMs might stay powered off (because host does not fit the cpu spec) and HA might not be doing anything about it until the host is moved out of maintenance mode.  4. Perform host upgrade and VM migration of deployed VMs. This case has a subset of the limitations of case 3, which mainly target protected and undeployed VMs.  HA might fail to take care of protected undeployed VMs until the host is moved out of maintenance mode.  5. Transition a VM from deployed to undeployed and migrate it. In this case HA might fail to migrate the VM back just like in case 4.  When this operation completes the results are immediate and vCloud Director has completed the requested actions.  It is not necessary to monitor for a task.</summary>
        public virtual void EnterMaintenanceMode() {
            object data = null;
            // Entering and exiting maintenance mode both complete with the response. No task is
            // created, so the result is known when the call returns.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/enterMaintenanceMode");
            try {
                Client.RestClient.PostForMessage(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Exits from maintenance mode. Invalid combination of options will result  only into some or none of the requested options being achieved. It is the responsibility of the  caller to perform validation checks before issuing a request.  The Main scenarios for maintenance mode are-  1. Power off the VM and discard its state.  2. Perform host maintenance, which might result in VM migration if virtual machines are deployed and fit migration spec.  3. Perform host upgrade of undeployed or suspended VMs. As a result the processor might have to be upgraded, which can break some VM cpu specs.  This case might be one that requires human intervention to prevent against loss of protected VMs. In one such case, protected VMs might stay powered off (because host does not fit the cpu spec) and HA might not be doing anything about it until the host is moved out of maintenance mode.  4. Perform host upgrade and VM migration of deployed VMs. This case has a subset of the limitations of case 3, which mainly target protected and undeployed VMs.  HA might fail to take care of protected undeployed VMs until the host is moved out of maintenance mode.  5. Transition a VM from deployed to undeployed and migrate it. In this case HA might fail to migrate the VM back just like in case 4.  When this operation completes the results are immediate and vCloud Director has completed the requested actions.  It is not necessary to monitor for a task.</summary>
        public virtual void ExitMaintenanceMode() {
            object data = null;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/exitMaintenanceMode");
            try {
                Client.RestClient.PostForMessage(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
        }

        /// <summary>Inserts a media to the vApp.</summary>
        public virtual Task InsertMedia_Task(Reference media) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType data = new EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType();
            data.Media = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(media);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/media/action/insertMedia");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Inserts a media to the vApp and blocks until the task completes.</summary>
        public void InsertMedia(Reference media) {
            Task task = InsertMedia_Task(media);
            task.Wait();
        }

        /// <summary>Inserts a media to this entity.</summary>
        public virtual Task InsertMedia_Task(MediaInsertOrEjectParams mediaInsertOrEjectParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MediaInsertOrEjectParamsType>(mediaInsertOrEjectParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/media/action/insertMedia");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Installs EvteTo Tools on every virtual machine in a powered-on vApp.</summary>
        public virtual Task InstallEvteToTools_Task() {
            // Per the summary, the server expects a powered-on vApp. The client sends the request
            // without checking the power state.
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/installEvteToTools");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Installs EvteTo Tools on every virtual machine in a powered-on vApp and blocks until the task completes.</summary>
        public void InstallEvteToTools() {
            Task task = InstallEvteToTools_Task();
            task.Wait();
        }

        /// <summary>Powers off a vApp and returns a task.</summary>
        public virtual Task PowerOff_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // The power actions share the "/power/action/" prefix. All of them send no body and
            // return a task.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/powerOff");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Powers off a vApp and waits until it is powered off.</summary>
        public void PowerOff() {
            Task task = PowerOff_Task();
            task.Wait();
        }

        /// <summary>Powers on a vApp and returns a task.</summary>
        public virtual Task PowerOn_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/powerOn");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Powers on a vApp and waits until it is powered on.</summary>
        public void PowerOn() {
            Task task = PowerOn_Task();
            task.Wait();
        }

        /// <summary>Reboots a vApp and returns a task.</summary>
        public virtual Task Reboot_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/reboot");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Reboots a vApp and waits until it is rebooted.</summary>
        public void Reboot() {
            Task task = Reboot_Task();
            task.Wait();
        }

        /// <summary>Recomposes a vApp.</summary>
        public virtual Task RecomposeVApp_Task(Reference[] deleteItem, Vm[] createItem, System.Nullable<bool> allEULAsAccepted, System.Nullable<bool> linkedClone, SourcedCompositionItemParam[] sourcedItem, InstantiationParams instantiationParams, System.Nullable<bool> powerOn, System.Nullable<bool> deploy, Reference vAppParent, string name, string description) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType data = new EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType();
            // Each array is converted element by element. The items to delete, create and source
            // are passed to the server in the order given.
            data.DeleteItem = CommonUtils.ConvertArrayToSchemaObject<Reference, EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(deleteItem);
            data.CreateItem = CommonUtils.ConvertArrayToSchemaObject<Vm, EvteTo.VimAutomation.Cloud.Schema.VmType>(createItem);
            // Unset nullable flags are omitted from the request rather than sent as false.
            data.AllEULAsAcceptedSpecified = allEULAsAccepted != null;
            if (allEULAsAccepted != null) { data.AllEULAsAccepted = allEULAsAccepted.Value; }
            data.linkedCloneSpecified = linkedClone != null;
            if (linkedClone != null) { data.linkedClone = linkedClone.Value; }
            data.SourcedItem = CommonUtils.ConvertArrayToSchemaObject<SourcedCompositionItemParam, EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType>(sourcedItem);
            data.InstantiationParams = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType>(instantiationParams);
            data.powerOnSpecified = powerOn != null;
            if (powerOn != null) { data.powerOn = powerOn.Value; }
            data.deploySpecified = deploy != null;
            if (deploy != null) { data.deploy = deploy.Value; }
            // The parent reference, name and description are sent together with the composition
            // changes in a single request.
            data.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(vAppParent);
            data.name = name;
            data.Description = description;
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType recomposeVappTaskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/recomposeVApp");
            try {
                recomposeVappTaskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            // The vApp's structure changes only when this task completes. Until then this view
            // still shows the old composition.
            Task recomposeVappTask = new Task(recomposeVappTaskData, Client);
            return recomposeVappTask;
        }

        /// <summary>Recomposes a vApp from the items to delete, create and source only; the
        /// vApp keeps its name, description and other settings.</summary>
        public virtual Task RecomposeVApp_Task(Reference[] deleteItem, Vm[] createItem, System.Nullable<bool> allEULAsAccepted, System.Nullable<bool> linkedClone, SourcedCompositionItemParam[] sourcedItem) {
            return RecomposeVApp_Task(deleteItem, createItem, allEULAsAccepted, linkedClone, sourcedItem, null, null, null, null, null, null);
        }

        /// <summary>Recomposes a vApp and blocks while the task is in progress.</summary>
        public void RecomposeVApp(Reference[] deleteItem, Vm[] createItem, System.Nullable<bool> allEULAsAccepted, System.Nullable<bool> linkedClone, SourcedCompositionItemParam[] sourcedItem, InstantiationParams instantiationParams, System.Nullable<bool> powerOn, System.Nullable<bool> deploy, Reference vAppParent, string name, string description) {
            Task recomposeVappTask = RecomposeVApp_Task(deleteItem, createItem, allEULAsAccepted, linkedClone, sourcedItem, instantiationParams, powerOn, deploy, vAppParent, name, description);
            recomposeVappTask.Wait();
        }

        /// <summary>Recomposes a vApp.</summary>
        public virtual Task RecomposeVApp_Task(RecomposeVAppParams recomposeVAppParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.RecomposeVAppParamsType>(recomposeVAppParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType recomposeVappTaskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/recomposeVApp");
            try {
                recomposeVappTaskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task recomposeVappTask = new Task(recomposeVappTaskData, Client);
            return recomposeVappTask;
        }

        /// <summary>Reconfigures a virtual machine that is operating inside a vApp.</summary>
        public virtual Task ReconfigureVm_Task(OvfEnvironment environment, System.Nullable<bool> nestedHypervisorEnabled, VmCapabilities vmCapabilities, System.Nullable<bool> needsCustomization, string vAppScopedLocalId, Reference storageProfile, OvfEnvelopeSection[] section, System.Nullable<System.DateTime> dateCreated, Reference vAppParent, System.Nullable<bool> deployed, System.Nullable<int> status, FilesList files, string name, string description, TasksInProgress tasks, string operationKey, string id, Link[] link, string type, string href) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.VmType data = new EvteTo.VimAutomation.Cloud.Schema.VmType();
            // Every argument is copied into one VmType body. Arguments the caller leaves null are
            // either omitted through their Specified flags or handed to the converters as null.
            data.Environment = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.Environment_Type>(environment);
            data.nestedHypervisorEnabledSpecified = nestedHypervisorEnabled != null;
            if (nestedHypervisorEnabled != null) { data.nestedHypervisorEnabled = nestedHypervisorEnabled.Value; }
            data.VmCapabilities = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.VmCapabilitiesType>(vmCapabilities);
            data.needsCustomizationSpecified = needsCustomization != null;
            if (needsCustomization != null) { data.needsCustomization = needsCustomization.Value; }
            data.VAppScopedLocalId = vAppScopedLocalId;
            data.StorageProfile = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(storageProfile);
            // The sections are converted to the schema's section items in the order passed.
            data.Items = CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, EvteTo.VimAutomation.Cloud.Schema.Section_Type>(section);
            data.DateCreatedSpecified = dateCreated != null;
            if (dateCreated != null) { data.DateCreated = dateCreated.Value; }
            data.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(vAppParent);
            data.deployedSpecified = deployed != null;
            if (deployed != null) { data.deployed = deployed.Value; }
            // Status is an int on the wire. The value is sent as given.
            data.statusSpecified = status != null;
            if (status != null) { data.status = status.Value; }
            data.Files = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.FilesListType>(files);
            data.name = name;
            data.Description = description;
            data.Tasks = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType>(tasks);
            data.operationKey = operationKey;
            data.id = id;
            // Identity fields such as id, href, type and link are sent as supplied by the caller.
            // The action URL, not these fields, selects the target vApp.
            data.Link = CommonUtils.ConvertArrayToSchemaObject<Link, EvteTo.VimAutomation.Cloud.Schema.LinkType>(link);
            data.type = type;
            data.href = href;
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // Both ReconfigureVm_Task overloads post to the same action URL. Only the way the body
            // is built differs.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/reconfigureVm");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Reconfigures a virtual machine that is operating inside a vApp and waits until it is reconfigured.</summary>
        public void ReconfigureVm(OvfEnvironment environment, System.Nullable<bool> nestedHypervisorEnabled, VmCapabilities vmCapabilities, System.Nullable<bool> needsCustomization, string vAppScopedLocalId, Reference storageProfile, OvfEnvelopeSection[] section, System.Nullable<System.DateTime> dateCreated, Reference vAppParent, System.Nullable<bool> deployed, System.Nullable<int> status, FilesList files, string name, string description, TasksInProgress tasks, string operationKey, string id, Link[] link, string type, string href) {
            Task task = ReconfigureVm_Task(environment, nestedHypervisorEnabled, vmCapabilities, needsCustomization, vAppScopedLocalId, storageProfile, section, dateCreated, vAppParent, deployed, status, files, name, description, tasks, operationKey, id, link, type, href);
            task.Wait();
        }

        /// <summary>Reconfigures a virtual machine that is operating inside a vApp.</summary>
        public virtual Task ReconfigureVm_Task(Vm vm) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.VmType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.VmType>(vm);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/reconfigureVm");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Recalculates and updates the memory and CPU usage for a vApp and all entities within it.</summary>
        public virtual Task ReloadFromVc_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/reloadFromVc");
            try {
                // The task recalculates server-side usage figures. Values already held by this
                // view do not change until it is refreshed.
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Recalculates and updates the memory and CPU usage for a vApp and all entities within it.</summary>
        public void ReloadFromVc() {
            Task task = ReloadFromVc_Task();
            task.Wait();
        }

        /// <summary>*This operation is obsolete* See Also: EvteTo.VimAutomation.Cloud.Views.VApp#Relocate_Task(RelocateParams relocateParams)  Relocates the virtual machines in a vApp to another datastore.</summary>
        public virtual Task Relocate_Task(Reference datastore) {
            // The warning is written before any request is made, so it appears even if the
            // relocate request fails.
            DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. The following additional information is available: Since version 5.1 modifyVm should be used to relocate vm to a different storage profile. Storage profile can be specified by using VmType and making modifyVm request.", true);
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType data = new EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType();
            // Only the target datastore is sent. All virtual machines in the vApp are moved by the
            // one task.
            data.Datastore = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(datastore);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/relocate");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>*This operation is obsolete* See Also: EvteTo.VimAutomation.Cloud.Views.VApp#Relocate_Task(RelocateParams relocateParams)  Relocates the virtual machines in a vApp to another datastore and blocks while the task is in progress.</summary>
        public void Relocate(Reference datastore) {
            Task task = Relocate_Task(datastore);
            task.Wait();
        }

        /// <summary>*This operation is obsolete* See Also: EvteTo.VimAutomation.Cloud.Views.VApp#Relocate_Task(RelocateParams relocateParams)  Relocates the virtual machines in a vApp to another datastore.</summary>
        public virtual Task Relocate_Task(RelocateParams relocateParams) {
            // Both relocate overloads emit the same warning before calling the server.
            DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. The following additional information is available: Since version 5.1 modifyVm should be used to relocate vm to a different storage profile. Storage profile can be specified by using VmType and making modifyVm request.", true);
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType>(relocateParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/relocate");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Removes all saved snapshots for the vApp.</summary>
        public virtual Task RemoveAllSnapshots_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // This removes every snapshot of the vApp in one task. There is no filter on which
            // ones.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/removeAllSnapshots");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Removes all saved snapshots for the vApp and blocks until the task completes.</summary>
        public void RemoveAllSnapshots() {
            Task task = RemoveAllSnapshots_Task();
            task.Wait();
        }

        /// <summary>Resets a vApp and returns a task.</summary>
        public virtual Task Reset_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/reset");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Resets a vApp and waits until it is resetted.</summary>
        public void Reset() {
            Task task = Reset_Task();
            task.Wait();
        }

        /// <summary>Reverts the state of the vApp to the state specified in the latest snapshot.</summary>
        public virtual Task RevertToCurrentSnapshot_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // The revert targets the current snapshot only. The action takes no argument for
            // choosing another.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/revertToCurrentSnapshot");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Reverts the state of the vApp to the state specified in the latest snapshot.</summary>
        public void RevertToCurrentSnapshot() {
            Task task = RevertToCurrentSnapshot_Task();
            task.Wait();
        }

        /// <summary>Shuts down a vApp and returns a task.</summary>
        public virtual Task Shutdown_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/shutdown");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Shuts down a vApp and waits until it is shut down.</summary>
        public void Shutdown() {
            Task task = Shutdown_Task();
            task.Wait();
        }

        /// <summary>Suspends a vApp and returns a task.</summary>
        public virtual Task Suspend_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/power/action/suspend");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Suspends a vApp and waits until it is suspended.</summary>
        public void Suspend() {
            Task task = Suspend_Task();
            task.Wait();
        }

        /// <summary>Undeploys a deployed vApp, returning it to the _undeployed_ state, and returns a task.</summary>
        public virtual Task Undeploy_Task(string undeployPowerAction) {
            // Construct input
            EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType data = new EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType();
            // The power action string is passed through unchecked. A null value leaves the element
            // out of the request.
            data.UndeployPowerAction = undeployPowerAction;
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/undeploy");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Undeploys a deployed vApp, returning it to the _undeployed_ state, and waits until it is undeployed.</summary>
        public void Undeploy(string undeployPowerAction) {
            Task task = Undeploy_Task(undeployPowerAction);
            task.Wait();
        }

        /// <summary>Undeploys a deployed vApp, returning it to the _undeployed_ state, and returns a task.</summary>
        public virtual Task Undeploy_Task(UndeployVAppParams undeployVAppParams) {
            // Convert input to schema object
            EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType data = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType>(undeployVAppParams);
            // Call operation
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/undeploy");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Upgrades each virtual machine in the vApp to the default hardware version of its hypervisor.</summary>
        public virtual Task UpgradeHardwareVersion_Task() {
            object data = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
            // Each virtual machine is moved to its hypervisor's default hardware version. No
            // target version is sent.
            string locationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vApp/{id}/action/upgradeHardwareVersion");
            try {
                taskData = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(locationHref, data);
            } catch(Exception exception) { 
                throw ExceptionUtil.ConvertException(exception, Client);
            }
            Task task = new Task(taskData, Client);
            return task;
        }

        /// <summary>Upgrades each virtual machine in the vApp to the default hardware version of its hypervisor and blocks until the task completes.</summary>
        public void UpgradeHardwareVersion() {
            Task task = UpgradeHardwareVersion_Task();
            // Wait returns only once the server has finished upgrading every virtual machine in
            // the vApp.
            task.Wait();
        }

        #endregion
    }

    #endregion
}
