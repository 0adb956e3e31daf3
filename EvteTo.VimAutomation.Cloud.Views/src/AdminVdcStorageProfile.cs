/*
 * Maps an AdminVdcStorageProfileType schema object to and from a view object. The view adds a
 * provider storage profile reference to the inherited VdcStorageProfile state and issues REST
 * calls against the item's Href. Data read from the server goes through PopulateFromSchemaObject
 * into private fields, and GetSchemaObject builds a fresh schema object from the current
 * properties for sending. UpdateViewData refreshes this instance with a GET, UpdateServerData
 * sends a PUT and returns a separate new view, and the metadata methods POST or GET under the
 * item's metadata path. Every REST failure is passed through ExceptionUtil.ConvertException before
 * it propagates.
 */
using EvteTo.VimAutomation.Cloud.Schema;

using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;
using Spring.Http;

namespace EvteTo.VimAutomation.Cloud.Views{
    public class AdminVdcStorageProfile : VdcStorageProfile
    {

    /// <summary>
    /// Holds the provider storage profile reference; it stays null until a schema object is
    /// populated or the setter is used.
    /// </summary>
    private Reference _providerVdcStorageProfile = default(Reference);
    
    internal AdminVdcStorageProfile(AdminVdcStorageProfileType schemaObject, CloudClient client) : base(schemaObject, client)
    {
        PopulateFromSchemaObject(schemaObject, client);
    }
    
    internal override void PopulateFromSchemaObject(System.Object schemaObjectData, CloudClient client)
    {
        // The base mapping runs first so the inherited fields are filled before the one extra
        // field is read, and AfterUpdateFromServer comes last so it sees the fully populated
        // object. The cast throws InvalidCastException if it is handed any other schema type.
        base.PopulateFromSchemaObject(schemaObjectData, client);
        AdminVdcStorageProfileType o = (AdminVdcStorageProfileType) schemaObjectData;
                        _providerVdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(o.ProviderVdcStorageProfile, client);
        
        AfterUpdateFromServer();
    }

    public AdminVdcStorageProfile(string href, CloudClient client) : base(href, client){}
    public AdminVdcStorageProfile() : base() {}

            /// <summary>
        /// Sets ProviderVdcStorageProfile PropertyName
        /// </summary>
        public Reference ProviderVdcStorageProfile
        {
            get
            {
                return this._providerVdcStorageProfile;
            }
            set
            {
                this._providerVdcStorageProfile = value;
                
                
            }
        }


    internal override System.Object GetSchemaObject()
    {
        // A new schema object is built on every call, so changes to the returned object do not
        // flow back into this view.
        AdminVdcStorageProfileType obj = new AdminVdcStorageProfileType();
            
        obj.id = this.Id;

        obj.name = this.Name;

        obj.type = this.Type;

        obj.operationKey = this.OperationKey;

        obj.href = this.Href;

        obj.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if (this.VCloudExtension != null)
        {
            obj.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; ++i)
            {
                obj.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
        }

        if (this.Link != null)
        {
            obj.Link = new LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; ++i)
            {
                obj.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
            }
        }

        obj.Description = this.Description;

        if (this.Tasks != null)
        {
            obj.Tasks = (TasksInProgressType)this.Tasks.GetSchemaObject();
        }
        // A null Enabled leaves EnabledSpecified false, which keeps "not set" distinct from an
        // explicit false in the outgoing object.
        if(this.Enabled.HasValue)
        {
        obj.Enabled = this.Enabled.Value;
        obj.EnabledSpecified = true;
        }
        else
        {
        obj.EnabledSpecified = false;
        }
        
        obj.Units = this.Units;

        obj.Limit = this.Limit;

        obj.Default = this.Default;

        // A null reference leaves the schema field unset rather than sending an empty reference.
        if (this.ProviderVdcStorageProfile != null)
        {
            obj.ProviderVdcStorageProfile = (ReferenceType) this.ProviderVdcStorageProfile.GetSchemaObject();
        }
        return obj;
    }

    public override void UpdateViewData()
    {        
             AdminVdcStorageProfileType o;
             
             // Fetches the current server copy from this object's href and overwrites the fields
             // through PopulateFromSchemaObject.
             try{
               o = Client.RestClient.GetForObject<AdminVdcStorageProfileType>(GetHref());
             } catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, Client);
             }
             
             PopulateFromSchemaObject(o, Client);
    }

    protected internal override string GetRetrievalMetaUri() {
        return "/admin/vdcStorageProfile/{id}";
    }

    /// <summary>
    /// Creates Metadata
    /// </summary>
    /// <param name="metadata"/>
    /// <returns>"Task object. Use.WaitFor()  or.WaitForComplete() to wait for task to complete"</returns>
    public virtual Task CreateMetadata_Task(Metadata metadata)
    {
        EvteTo.VimAutomation.Cloud.Schema.MetadataType metadata_schema = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MetadataType>(metadata);
        EvteTo.VimAutomation.Cloud.Schema.TaskType schemaObject;
        // Joins the client's base address, this object's Href and the metadata operation template
        // into the POST target.
        string serverUri = CommonUtils.ComposeOperationHref(
            this.Client.RestClient.BaseAddress.AbsoluteUri,
            this.Href, 
           "/admin/vdcStorageProfile/{id}/metadata"); 
        try
        {

            schemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(
                serverUri, 
                metadata_schema);
        }
        catch (System.Exception ex)
        {
            throw ExceptionUtil.ConvertException(ex, Client);
        }
        // The server answers with a task record rather than the metadata, and it is wrapped so the
        // caller can wait on it.
        Task view =  new Task( schemaObject, Client);
        return view;
    }
    
    /// <summary>
    /// Creates Metadata and waits for the task to complete
    /// </summary>
    /// <param name="metadata"/>
    public void CreateMetadata(Metadata metadata)
    {
        Task task = CreateMetadata_Task(metadata);
        // Waits on the task returned by CreateMetadata_Task, so this call does not return until
        // that wait ends.
        task.Wait();
    }
        
            /// <summary>
        /// Tells the server to update the server side data with the configuration
        /// stored in this instance.
        /// <returns>AdminVdcStorageProfile</returns>
        /// </summary>
        public AdminVdcStorageProfile UpdateServerData() 
        {
            
                        AdminVdcStorageProfileType schemaObject = (AdminVdcStorageProfileType) GetSchemaObject();
            // Lets the hook adjust the schema object before it is serialized into the PUT body.
            BeforeUpdateServerData(schemaObject);
            
            var requestCallback = new HttpEntityRequestCallback(schemaObject, typeof(AdminVdcStorageProfileType), this.Client.RestClient.MessageConverters);
            var responseExtractor = new MessageConverterResponseExtractor<AdminVdcStorageProfileType>(Client.RestClient.MessageConverters);
            
            AdminVdcStorageProfileType newSchemaObject;
            try {
                newSchemaObject = Client.RestClient.Execute<AdminVdcStorageProfileType>(Href, HttpMethod.PUT, requestCallback, responseExtractor);
            } catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, Client);
            }            
            // The server's reply becomes a separate view, and this instance keeps its old state
            // unless UpdateViewData is called.
            AdminVdcStorageProfile newView = new AdminVdcStorageProfile(newSchemaObject, Client);            
            return newView;

            
        }


            public virtual Metadata GetMetadata()
    {
        // Appends /metadata to Href and lets the client build the view. The result is cast, so any
        // other view type throws InvalidCastException.
        string serverUri = CommonUtils.BuildUrl(this.Href, "/metadata");
        try{
          return (Metadata) Client.GetView(serverUri);
        } catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, Client);
        }

    }

    }
}
