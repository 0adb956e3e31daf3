/*
 * Defines two views over schema objects of a cloud REST API: Metadata (key/value entries on a
 * resource) and Catalog (a catalog entity with owner, items and publish data). Both fill
 * themselves from a schema object in PopulateFromSchemaObject, rebuild a fresh schema object in
 * GetSchemaObject, and refresh in UpdateViewData by doing a GET on their href and repopulating in
 * place. Operations build a request URI from the view's Href, send or fetch through
 * Client.RestClient or Client.GetView, and mostly pass failures through
 * ExceptionUtil.ConvertException. Server tasks come back as Task views; each blocking variant
 * calls its _Task counterpart and then waits on the task.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    public class Metadata : Resource {
        /// <summary>
        /// Stays null when the schema object carried no entry array. A later populate with no
        /// entries keeps the previous array, because the field is only assigned when entries are
        /// present.
        /// </summary>
        private MetadataEntry[] _metadataEntry;
        
        /// <summary>
        /// setMetadataValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetMetadataValue(System.String key, System.String value) {
            // Builds exactly one entry from the key and value and wraps it in a one-element
            // MetadataType, so the request body carries only this pair.
            EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType to = new EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType();
            to.Key = key;
            to.Value = value;
            EvteTo.VimAutomation.Cloud.Schema.MetadataType metadata = new EvteTo.VimAutomation.Cloud.Schema.MetadataType();
            metadata.MetadataEntry = new EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType[] {
                    to};
            // Posts to this view's own Href rather than a composed operation URI. There is no
            // try/catch here, so exceptions from RestClient reach the caller unconverted, unlike
            // the getters below.
            EvteTo.VimAutomation.Cloud.Schema.TaskType response = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(this.Href, metadata);
            // A null response means there is no task to track, and the method returns at once.
            // Otherwise it blocks until the task ends. The view's own entry array is not
            // refreshed; call UpdateViewData to see the new value.
            if (null != response) {
                Task task = new Task(response, Client);
                task.Wait();
            }
        }
        
        /// <summary>
        /// getMetadataValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public MetadataValue GetMetadataValue(System.String key, System.String domain) {
            // For domain "d" and key "k" this appends the path "/d/k" to Href. C# concatenation
            // treats a null domain as empty, which gives "//k".
            System.String uri = Util.CommonUtils.BuildUrl(this.Href, ((("/" + domain) + "/") + key));
            try {
                // The cast runs inside the try, so if GetView returns a view of another type, the
                // InvalidCastException is converted below like any other failure.
                return ((MetadataValue)(Client.GetView(uri)));
            }
            catch (System.Exception ex) {
                // Every failure, including network errors and a bad cast, is converted with this
                // view's client before it is rethrown, so callers see one exception family.
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }

        /// <summary>
        /// After the base constructor runs, this fills the Metadata-specific entry array from the
        /// same schema object and client.
        /// </summary>
        internal Metadata(EvteTo.VimAutomation.Cloud.Schema.MetadataType schemaObject, CloudClient client) : 
                base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Order matters: base fields are filled first, then the entries, and AfterUpdateFromServer
        /// runs last so that hook sees a fully populated view.
        /// </summary>
        internal override void PopulateFromSchemaObject(System.Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The caller must pass a MetadataType; any other schema type throws
            // InvalidCastException here.
            EvteTo.VimAutomation.Cloud.Schema.MetadataType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.MetadataType)(schemaObjectData));
            if ((null != schemaObject.MetadataEntry)) {
                // Allocates a new array sized to the incoming entries on each populate. An empty
                // schema array yields an empty, not null, view array.
                this._metadataEntry = new MetadataEntry[schemaObject.MetadataEntry.Length];
                for (int i = 0; (i < schemaObject.MetadataEntry.Length); i++) {
                    // Each entry is converted on its own and bound to the same client as this
                    // view.
                    this._metadataEntry[i] = SchemaConvertable.ConvertFromSchemaObject<MetadataEntry>(schemaObject.MetadataEntry[i], client);
                }
            }
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Holds only an href and client. Entry data stays null until UpdateViewData fetches it.
        /// </summary>
        public Metadata(System.String href, CloudClient client) : 
                base(href, client) {
        }

        /// <summary>
        /// Leaves href and client unset, so the methods here that use Client or Href need an
        /// instance built by one of the other constructors.
        /// </summary>
        public Metadata() {
        }

        /// <summary>
        /// The setter stores the caller's array reference as is. GetSchemaObject reads it at call
        /// time, so later changes to that array are serialized too.
        /// </summary>
        public MetadataEntry[] MetadataEntry {
            get {
                return this._metadataEntry;
            }
            set {
                this._metadataEntry = value;
            }
        }
        
        /// <summary>
        /// Returns underlying schema object.
        /// </summary>
        /// <returns>
        /// Underlying schema object.
        /// </returns>
        internal override object GetSchemaObject() {
            // Builds a new schema object on every call. Nested views are converted through their
            // own GetSchemaObject, so edits to child views show up in the result.
            EvteTo.VimAutomation.Cloud.Schema.MetadataType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.MetadataType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            // The attribute array is passed across by reference with a cast, not copied.
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Null arrays stay null on the schema side. Non-null arrays are converted element by
            // element, and a null element throws NullReferenceException when GetSchemaObject is
            // called on it.
            if ((null != this.VCloudExtension)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i++) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((null != this.Link)) {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i++) {
                    schemaObject.Link[i] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            // Reads through the MetadataEntry property, so an array assigned with its setter is
            // what gets serialized.
            if ((null != this.MetadataEntry)) {
                schemaObject.MetadataEntry = new EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType[this.MetadataEntry.Length];
                for (int i = 0; (i < this.MetadataEntry.Length); i++) {
                    schemaObject.MetadataEntry[i] = ((EvteTo.VimAutomation.Cloud.Schema.MetadataEntryType)(this.MetadataEntry[i].GetSchemaObject()));
                }
            }
            return schemaObject;
        }

        /// <summary>
        /// Updates view data stored in backing schema object from server.
        /// 
        /// For internal use only. Should be public in interface.
        /// </summary>
        public override void UpdateViewData() {
            EvteTo.VimAutomation.Cloud.Schema.MetadataType schemaData;
            try {
                // Fetches a fresh MetadataType. If the fetch fails, the exception is converted and
                // thrown before populate runs, so the view keeps its old data.
                schemaData = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.MetadataType>(this.GetHref());
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // Repopulates this same instance, so references held by callers see the refreshed
            // entries.
            this.PopulateFromSchemaObject(schemaData, this.Client);
        }

        /// <summary>
        /// getMetadataValue
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual MetadataValue GetMetadataValue(System.String key) {
            // Domain-free form: key "k" gives Href plus "/k". Unlike the two-argument overload, it
            // is virtual, so subclasses can change how the lookup is made.
            System.String uri = Util.CommonUtils.BuildUrl(this.Href, ("/" + key));
            try {
                return ((MetadataValue)(Client.GetView(uri)));
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
    }
}

namespace EvteTo.VimAutomation.Cloud.Views {
    /// <summary>
    /// Adds owner, items, publish flag, creation date and version to the entity fields. Its
    /// operations POST to "/catalog/{id}/..." templates resolved against this catalog's Href.
    /// </summary>
    public class Catalog : Entity {
        private Owner _owner;
        private CatalogItems _catalogItems;
        /// <summary>
        /// The three nullable fields use null for "server did not send it". This keeps an absent
        /// value apart from false, a default date or zero.
        /// </summary>
        private System.Nullable<System.Boolean> _isPublished;
        private System.Nullable<System.DateTime> _dateCreated;
        private System.Nullable<System.Int64> _versionNumber;

        /// <summary>
        /// Initializes a new instance of the Catalog class.
        /// 
        /// For internal use only.
        /// </summary>
        /// <param name="schemaObject">
        /// Underlying schema object that backs up new view instance.
        /// </param>
        ///<param name="client">
        /// Server connection that was used to obtain the specified schemaObject.
        ///</param>
        internal Catalog(EvteTo.VimAutomation.Cloud.Schema.CatalogType schemaObject, CloudClient client) : 
                base(schemaObject, client) {
            // Fills the catalog-specific fields after the base constructor.
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populates this view instance with data from underlying schema object.
        /// 
        /// For internal use only.
        /// </summary>
        /// <param name="schemaObjectData">
        /// Underlying schema object that backs up view data.
        /// </param>
        /// <param name="client">
        /// Client used to retrieved provided schema object.
        /// </param>
        internal override void PopulateFromSchemaObject(System.Object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CatalogType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.CatalogType)(schemaObjectData));
            // Owner and CatalogItems are reassigned on every populate, whatever the schema holds,
            // unlike the three nullable fields below.
            this._owner = SchemaConvertable.ConvertFromSchemaObject<Owner>(schemaObject.Owner, client);
            this._catalogItems = SchemaConvertable.ConvertFromSchemaObject<CatalogItems>(schemaObject.CatalogItems, client);
            // Each nullable is overwritten only when its Specified flag is set. When the flag is
            // false the previous value is kept rather than reset to null, so a refresh can leave
            // an older value in place.
            if (schemaObject.IsPublishedSpecified) {
                _isPublished = schemaObject.IsPublished;
            }
            if (schemaObject.DateCreatedSpecified) {
                _dateCreated = schemaObject.DateCreated;
            }
            if (schemaObject.VersionNumberSpecified) {
                _versionNumber = schemaObject.VersionNumber;
            }
            // Runs last so the hook sees every catalog field already assigned.
            this.AfterUpdateFromServer();
        }

        public Catalog(System.String href, CloudClient client) : 
                base(href, client) {
        }

        public Catalog() {
        }

        public Owner Owner {
            get {
                return this._owner;
            }
            set {
                this._owner = value;
            }
        }

        public CatalogItems CatalogItems {
            get {
                return this._catalogItems;
            }
            set {
                this._catalogItems = value;
            }
        }

        public System.Nullable<System.Boolean> IsPublished {
            get {
                return this._isPublished;
            }
            set {
                this._isPublished = value;
            }
        }

        public System.Nullable<System.DateTime> DateCreated {
            get {
                return this._dateCreated;
            }
            set {
                this._dateCreated = value;
            }
        }

        public System.Nullable<System.Int64> VersionNumber {
            get {
                return this._versionNumber;
            }
            set {
                this._versionNumber = value;
            }
        }

        /// <summary>
        /// Returns underlying schema object.
        /// </summary>
        /// <returns>
        /// Underlying schema object.
        /// </returns>
        internal override object GetSchemaObject() {
            // Builds a new CatalogType from the current view state: entity fields first, then
            // extension and link arrays, then the catalog's own fields.
            EvteTo.VimAutomation.Cloud.Schema.CatalogType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.CatalogType();
            schemaObject.id = this.Id;
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((null != this.VCloudExtension)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i++) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((null != this.Link)) {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i++) {
                    schemaObject.Link[i] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            // Description is copied directly. Tasks, Owner and CatalogItems are only converted
            // when present, so a null child stays null.
            schemaObject.Description = this.Description;
            if ((null != this.Tasks)) {
                schemaObject.Tasks = ((EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)(this.Tasks.GetSchemaObject()));
            }
            if ((null != this.Owner)) {
                schemaObject.Owner = ((EvteTo.VimAutomation.Cloud.Schema.OwnerType)(this.Owner.GetSchemaObject()));
            }
            if ((null != this.CatalogItems)) {
                schemaObject.CatalogItems = ((EvteTo.VimAutomation.Cloud.Schema.CatalogItemsType)(this.CatalogItems.GetSchemaObject()));
            }
            // Each nullable becomes a value plus its Specified flag, which the XML serializer uses
            // to decide whether to emit the element. For example, IsPublished = false gives
            // IsPublished false with Specified true, so an explicit false is sent.
            if (this.IsPublished.HasValue) {
                schemaObject.IsPublished = this.IsPublished.Value;
                schemaObject.IsPublishedSpecified = true;
            }
            else {
                // Setting the flag to false on null makes sure the element is left out even if the
                // schema object's default differs.
                schemaObject.IsPublishedSpecified = false;
            }
            if (this.DateCreated.HasValue) {
                schemaObject.DateCreated = this.DateCreated.Value;
                schemaObject.DateCreatedSpecified = true;
            }
            else {
                schemaObject.DateCreatedSpecified = false;
            }
            if (this.VersionNumber.HasValue) {
                schemaObject.VersionNumber = this.VersionNumber.Value;
                schemaObject.VersionNumberSpecified = true;
            }
            else {
                schemaObject.VersionNumberSpecified = false;
            }
            return schemaObject;
        }

        /// <summary>
        /// Updates view data stored in backing schema object from server.
        /// 
        /// For internal use only. Should be public in interface.
        /// </summary>
        public override void UpdateViewData() {
            EvteTo.VimAutomation.Cloud.Schema.CatalogType schemaData;
            try {
                // Same refresh pattern as Metadata: a failed GET is converted and rethrown before
                // any field changes.
                schemaData = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.CatalogType>(this.GetHref());
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            this.PopulateFromSchemaObject(schemaData, this.Client);
        }

        /// <summary>
        /// Returns URI meta variable associated with
        /// the 'retrieval' operation of catalog. For internal use only.
        /// </summary>
        /// <returns>
        /// Meta variable value.
        /// </returns>
        protected internal virtual System.String GetRetrievalMetaUri() {
            // The "{id}" placeholder stands for this catalog's identifier. Only GetMetadata uses
            // this method; the action methods below hard-code their templates, so overriding it
            // affects metadata lookups only.
            return "/catalog/{id}";
        }

        /// <summary>
        /// createCatalogItem
        /// </summary>
        /// <param name="catalogItem"></param>
        /// <returns></returns>
        public virtual CatalogItem CreateCatalogItem(CatalogItem catalogItem) {
            // Converts the caller's CatalogItem view into its schema form, which becomes the POST
            // body.
            EvteTo.VimAutomation.Cloud.Schema.CatalogItemType catalogItemSchemaObject = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CatalogItemType>(catalogItem);
            EvteTo.VimAutomation.Cloud.Schema.CatalogItemType catalogItemResult;
            // The target URI is derived from the client's base address, this catalog's Href and
            // the items template.
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/catalogItems");
            try {
                catalogItemResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.CatalogItemType>(requestUri, catalogItemSchemaObject);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // The server's reply is wrapped in a new CatalogItem view bound to the same client.
            // This catalog's CatalogItems field is not refreshed.
            CatalogItem catalogItemOutView = new CatalogItem(catalogItemResult, Client);
            return catalogItemOutView;
        }

        /// <summary>
        /// getMetadata
        /// </summary>
        /// <returns></returns>
        public virtual Metadata GetMetadata() {
            // Starts from Href plus "/metadata".
            System.String uri = Util.CommonUtils.BuildUrl(this.Href, "/metadata");
            // Passes both a template built from GetRetrievalMetaUri plus "/metadata" and the fixed
            // "/catalog/{id}/metadata". An override of GetRetrievalMetaUri changes only the first
            // of the two.
            uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, uri, Util.CommonUtils.BuildUrl(this.GetRetrievalMetaUri(), "/metadata"), "/catalog/{id}/metadata");
            // The composed path is then joined with the client's base address. This step must come
            // after composition because it works on the composed result.
            uri = Util.CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, uri);
            try {
                // Any non-Metadata view or fetch failure is converted by the catch below.
                return ((Metadata)(Client.GetView(uri)));
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }

        /// <summary>
        /// captureVApp
        /// </summary>
        /// <param name="source"></param>
        /// <param name="section"></param>
        /// <param name="vdcStorageProfile"></param>
        /// <param name="targetCatalogItem"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public virtual Task CaptureVApp_Task(Reference source, OvfEnvelopeSection[] section, Reference vdcStorageProfile, Reference targetCatalogItem, System.String name, System.String description) {
            // Assembles the capture parameters from separate arguments. Each reference is
            // converted on its own, and the sections array goes into Items.
            EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType captureVAppParams = new EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType();
            captureVAppParams.Source = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(source);
            captureVAppParams.Items = ((System.Object[])(Util.CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, EvteTo.VimAutomation.Cloud.Schema.Section_Type>(section)));
            captureVAppParams.VdcStorageProfile = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(vdcStorageProfile);
            captureVAppParams.TargetCatalogItem = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(targetCatalogItem);
            captureVAppParams.name = name;
            captureVAppParams.Description = description;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/captureVApp");
            try {
                // The server answers with a task description rather than the captured item; errors
                // are converted.
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, captureVAppParams);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // Returns without waiting. The caller decides whether to Wait on the task or poll it.
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// captureVApp
        /// </summary>
        /// <param name="source"></param>
        /// <param name="section"></param>
        /// <param name="vdcStorageProfile"></param>
        /// <param name="targetCatalogItem"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public void CaptureVApp(Reference source, OvfEnvelopeSection[] section, Reference vdcStorageProfile, Reference targetCatalogItem, System.String name, System.String description) {
            // Blocking form: starts the capture, waits until the task ends, and drops the Task
            // view.
            Task task = this.CaptureVApp_Task(source, section, vdcStorageProfile, targetCatalogItem, name, description);
            task.Wait();
        }

        /// <summary>
        /// captureVApp
        /// </summary>
        /// <param name="captureVAppParams"></param>
        /// <returns></returns>
        public virtual Task CaptureVApp_Task(CaptureVAppParams captureVAppParams) {
            // Params-object overload. It converts a ready-made CaptureVAppParams and posts to the
            // same captureVApp action as the argument form.
            EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType captureVAppParamsSchemaObject = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CaptureVAppParamsType>(captureVAppParams);
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/captureVApp");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, captureVAppParamsSchemaObject);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public virtual Task Copy_Task(Reference source, System.String name, System.String description) {
            // Copy and move send the same parameter type and body shape. Only the action path in
            // the URI differs.
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType copyOrMoveCatalogItemParams = new EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType();
            copyOrMoveCatalogItemParams.Source = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(source);
            copyOrMoveCatalogItemParams.name = name;
            copyOrMoveCatalogItemParams.Description = description;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/copy");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, copyOrMoveCatalogItemParams);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public void Copy(Reference source, System.String name, System.String description) {
            // Blocks until the copy task ends and returns nothing.
            Task task = this.Copy_Task(source, name, description);
            task.Wait();
        }


        /// <summary>
        /// copy
        /// </summary>
        /// <param name="copyOrMoveCatalogItemParams"></param>
        /// <returns></returns>
        public virtual Task Copy_Task(CopyOrMoveCatalogItemParams copyOrMoveCatalogItemParams) {
            // Params-object form of copy, posting to the same "/action/copy" template.
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType copyOrMoveCatalogItemParamsSchemaObject = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType>(copyOrMoveCatalogItemParams);
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/copy");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, copyOrMoveCatalogItemParamsSchemaObject);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// move
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public virtual Task Move_Task(Reference source, System.String name, System.String description) {
            // Same body as copy. The source reference names the item to move, and name and
            // description describe it at its target.
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType copyOrMoveCatalogItemParams = new EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType();
            copyOrMoveCatalogItemParams.Source = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(source);
            copyOrMoveCatalogItemParams.name = name;
            copyOrMoveCatalogItemParams.Description = description;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/move");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, copyOrMoveCatalogItemParams);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// move
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public void Move(Reference source, System.String name, System.String description) {
            // Blocks until the move task ends.
            Task task = this.Move_Task(source, name, description);
            task.Wait();
        }

        /// <summary>
        /// move
        /// </summary>
        /// <param name="copyOrMoveCatalogItemParams"></param>
        /// <returns></returns>
        public virtual Task Move_Task(CopyOrMoveCatalogItemParams copyOrMoveCatalogItemParams) {
            // Params-object form of move, posting to "/action/move".
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType copyOrMoveCatalogItemParamsSchemaObject = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType>(copyOrMoveCatalogItemParams);
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/move");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, copyOrMoveCatalogItemParamsSchemaObject);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// sync
        /// </summary>
        /// <returns></returns>
        public virtual Task Sync_Task() {
            // Sync takes no input, so the POST body is null.
            System.Object emptyInput = null;
            EvteTo.VimAutomation.Cloud.Schema.TaskType taskResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/sync");
            try {
                taskResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(requestUri, emptyInput);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            Task taskOutView = new Task(taskResult, Client);
            return taskOutView;
        }

        /// <summary>
        /// sync
        /// </summary>
        public void Sync() {
            // Blocks until the sync task ends.
            Task task = this.Sync_Task();
            task.Wait();
        }

        /// <summary>
        /// upload
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="imageType"></param>
        /// <param name="vdcStorageProfile"></param>
        /// <param name="size"></param>
        /// <param name="status"></param>
        /// <param name="files"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="tasks"></param>
        /// <param name="operationKey"></param>
        /// <param name="id"></param>
        /// <param name="link"></param>
        /// <param name="type"></param>
        /// <param name="href"></param>
        /// <returns></returns>
        public virtual CatalogItem Upload(Owner owner, System.String imageType, Reference vdcStorageProfile, System.Int64 size, System.Nullable<System.Int32> status, FilesList files, System.String name, System.String description, TasksInProgress tasks, System.String operationKey, System.String id, Link[] link, System.String type, System.String href) {
            // Builds the media description to upload field by field from the arguments.
            // Reference-typed arguments are converted to schema form one by one.
            EvteTo.VimAutomation.Cloud.Schema.MediaType mediaToUpload = new EvteTo.VimAutomation.Cloud.Schema.MediaType();
            mediaToUpload.Owner = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.OwnerType>(owner);
            mediaToUpload.imageType = imageType;
            mediaToUpload.VdcStorageProfile = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.ReferenceType>(vdcStorageProfile);
            // Size is a plain Int64 and is always sent; no Specified flag is set for it here.
            mediaToUpload.size = size;
            // The flag mirrors HasValue. For status null, statusSpecified is false and status
            // keeps its default, so the element is not sent. For status 0, the flag is true and 0
            // is sent.
            mediaToUpload.statusSpecified = status.HasValue;
            if (status.HasValue) {
                mediaToUpload.status = status.Value;
            }
            mediaToUpload.Files = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.FilesListType>(files);
            mediaToUpload.name = name;
            mediaToUpload.Description = description;
            mediaToUpload.Tasks = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType>(tasks);
            mediaToUpload.operationKey = operationKey;
            mediaToUpload.id = id;
            // Link views are converted as an array into LinkType elements.
            mediaToUpload.Link = Util.CommonUtils.ConvertArrayToSchemaObject<Link, EvteTo.VimAutomation.Cloud.Schema.LinkType>(link);
            mediaToUpload.type = type;
            mediaToUpload.href = href;
            EvteTo.VimAutomation.Cloud.Schema.CatalogItemType catalogItemResult;
            // Upload returns the created catalog item directly rather than a task, so there is no
            // blocking counterpart.
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/upload");
            try {
                catalogItemResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.CatalogItemType>(requestUri, mediaToUpload);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // Wraps the created item in a CatalogItem view bound to this client.
            CatalogItem catalogItemOutView = new CatalogItem(catalogItemResult, Client);
            return catalogItemOutView;
        }

        /// <summary>
        /// upload
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public virtual CatalogItem Upload(Media media) {
            // Converts a ready-made Media view and posts it to the same upload action as the
            // argument form.
            EvteTo.VimAutomation.Cloud.Schema.MediaType mediaSchemaObject = Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MediaType>(media);
            EvteTo.VimAutomation.Cloud.Schema.CatalogItemType catalogItemResult;
            System.String requestUri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/catalog/{id}/action/upload");
            try {
                catalogItemResult = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.CatalogItemType>(requestUri, mediaSchemaObject);
            }
            catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            CatalogItem catalogItemOutView = new CatalogItem(catalogItemResult, Client);
            return catalogItemOutView;
        }
    }
}
