/*
 * Wraps a provider VDC record in a client-side view that can be read, edited and sent back.
 * PopulateFromSchemaObject copies a ProviderVdcType into private fields, the public properties
 * expose those fields, and GetSchemaObject builds a fresh ProviderVdcType from the current values.
 * UpdateViewData fetches the resource from its href through the client's REST client and fills the
 * same instance again. The operations build URLs from the client's base address, the view's Href
 * and a path template. They then either post metadata and return a Task to wait on, or read
 * metadata and VDC references as views. Every REST failure is rethrown after passing through
 * ExceptionUtil.ConvertException.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdc type [created by XML schema editor for type providerVdcType].
   /// </summary>
   public class ProviderVdc : Entity
   {
      #region Fields
      
      /// <summary>
      /// Nullable so that a status the server did not send can be told apart from every int value;
      /// GetSchemaObject maps null back to statusSpecified = false.
      /// </summary>
      private Nullable<int> _status;
      
      private RootComputeCapacity _computeCapacity;
      
      private ProviderVdcCapacity _storageCapacity;
      
      private AvailableNetworks _availableNetworks;
      
      private ProviderVdcStorageProfiles _storageProfiles;
      
      private Capabilities _capabilities;
      
      private Vdcs _vdcs;
      
      private Nullable<bool> _isEnabled;
      
      private NetworkPoolReferences _networkPoolReferences;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdc(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         // Fills this class's own fields from the same schema object and client that the base
         // constructor has just received.
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Base fields are filled first and the provider VDC fields next, and AfterUpdateFromServer
      /// runs last so it sees the complete new state. UpdateViewData also calls this on an existing
      /// instance, so it can run many times on one object. schemaObjectData must be a
      /// ProviderVdcType; any other type fails the cast with InvalidCastException.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcType value = (ProviderVdcType)schemaObjectData;
         
         // An optional value type is copied only when its Specified flag is set. Otherwise _status
         // keeps what it already held, so a refresh in which the server omits status leaves the
         // earlier value in place rather than clearing it.
         if (value.statusSpecified)
         {
            _status = value.status;
         }
         
         // Each child element is turned into its view type with the same client, so the nested
         // views can make their own calls through it.
         _computeCapacity = SchemaConvertable.ConvertFromSchemaObject<RootComputeCapacity>(value.ComputeCapacity, client);
         
         _storageCapacity = SchemaConvertable.ConvertFromSchemaObject<ProviderVdcCapacity>(value.StorageCapacity, client);
         
         _availableNetworks = SchemaConvertable.ConvertFromSchemaObject<AvailableNetworks>(value.AvailableNetworks, client);
         
         _storageProfiles = SchemaConvertable.ConvertFromSchemaObject<ProviderVdcStorageProfiles>(value.StorageProfiles, client);
         
         _capabilities = SchemaConvertable.ConvertFromSchemaObject<Capabilities>(value.Capabilities, client);
         
         _vdcs = SchemaConvertable.ConvertFromSchemaObject<Vdcs>(value.Vdcs, client);
         
         // Same rule as for status: when IsEnabledSpecified is false, _isEnabled is left
         // untouched.
         if (value.IsEnabledSpecified)
         {
            _isEnabled = value.IsEnabled;
         }
         
         _networkPoolReferences = SchemaConvertable.ConvertFromSchemaObject<NetworkPoolReferences>(value.NetworkPoolReferences, client);
         
         // Called only after every field has been assigned.
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// Creates a view known only by its href; the data fields stay unset until UpdateViewData
      /// loads them.
      /// </summary>
      public ProviderVdc(string href, CloudClient client) : base(href, client)
      {
      }
      
      /// <summary>
      /// For building a provider VDC locally; no href or client is attached here.
      /// </summary>
      public ProviderVdc() : base()
      {
      }

      #endregion

      #region Properties
      
      #endregion
      
      #region Public Properties
      
      public Nullable<int> Status
      {
         get
         {
            return _status;
         }
         
         set
         {
            this._status = value;
         }
      }
      
      public RootComputeCapacity ComputeCapacity
      {
         get
         {
            return _computeCapacity;
         }
         
         set
         {
            this._computeCapacity = value;
         }
      }
      
      public ProviderVdcCapacity StorageCapacity
      {
         get
         {
            return _storageCapacity;
         }
         
         set
         {
            this._storageCapacity = value;
         }
      }
      
      public AvailableNetworks AvailableNetworks
      {
         get
         {
            return _availableNetworks;
         }
         
         set
         {
            this._availableNetworks = value;
         }
      }
      
      public ProviderVdcStorageProfiles StorageProfiles
      {
         get
         {
            return _storageProfiles;
         }
         
         set
         {
            this._storageProfiles = value;
         }
      }
      
      public Capabilities Capabilities
      {
         get
         {
            return _capabilities;
         }
         
         set
         {
            this._capabilities = value;
         }
      }
      
      public Vdcs Vdcs
      {
         get
         {
            return _vdcs;
         }
         
         set
         {
            this._vdcs = value;
         }
      }
      
      public Nullable<bool> IsEnabled
      {
         get
         {
            return _isEnabled;
         }
         
         set
         {
            this._isEnabled = value;
         }
      }
      
      public NetworkPoolReferences NetworkPoolReferences
      {
         get
         {
            return _networkPoolReferences;
         }
         
         set
         {
            this._networkPoolReferences = value;
         }
      }
      
      #endregion
      
      #region Methods
      
      /// <summary>
      /// Builds a new ProviderVdcType from the current property values, including the fields
      /// inherited from Entity, so changes made through the setters are what end up in the result.
      /// Each nested view is converted by its own GetSchemaObject. A null nested view leaves the
      /// matching schema field unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcType schemaObject = new ProviderVdcType();
         schemaObject.id = base.Id;
         // Example: Status = 3 writes status 3 with statusSpecified true. Status = null sets
         // statusSpecified false and leaves status at the int default, which the flag marks as
         // absent.
         if (this.Status != null)
         {
            schemaObject.status = (int)this.Status;
            schemaObject.statusSpecified = true;
         }
         else
         {
            schemaObject.statusSpecified = false;
         }
         schemaObject.name = base.Name;
         schemaObject.type = base.Type;
         schemaObject.operationKey = base.OperationKey;
         schemaObject.href = base.Href;
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
            // The array is rebuilt element by element rather than shared. Every element must be
            // non-null, because GetSchemaObject is called on each one. Two extensions, for
            // example, give a two-element VCloudExtensionType array in the same order.
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            
            for (int index = 0; (index < this.VCloudExtension.Length); index = (index + 1))
            {
               schemaObject.VCloudExtension[index] = ((VCloudExtensionType)(VCloudExtension[index].GetSchemaObject()));
            }
         }
                  
         if ((Link != null))
         {
            schemaObject.Link = new LinkType[this.Link.Length];
            
            for (int index = 0; (index < this.Link.Length); index = (index + 1))
            {
               schemaObject.Link[index] = ((LinkType)(this.Link[index].GetSchemaObject()));
            }
         }
         schemaObject.Description = base.Description;
         if ((Tasks != null))
         {
            schemaObject.Tasks = ((TasksInProgressType)(this.Tasks.GetSchemaObject()));
         }
         
         if ((ComputeCapacity != null))
         {
            schemaObject.ComputeCapacity = ((RootComputeCapacityType)(this.ComputeCapacity.GetSchemaObject()));
         }
         
         if ((StorageCapacity != null))
         {
            schemaObject.StorageCapacity = ((ProviderVdcCapacityType)(this.StorageCapacity.GetSchemaObject()));
         }
         
         if ((AvailableNetworks != null))
         {
            schemaObject.AvailableNetworks = ((AvailableNetworksType)(this.AvailableNetworks.GetSchemaObject()));
         }
         
         if ((StorageProfiles != null))
         {
            schemaObject.StorageProfiles = ((ProviderVdcStorageProfilesType)(this.StorageProfiles.GetSchemaObject()));
         }
         
         if ((Capabilities != null))
         {
            schemaObject.Capabilities = ((CapabilitiesType)(this.Capabilities.GetSchemaObject()));
         }
         
         if ((Vdcs != null))
         {
            schemaObject.Vdcs = ((VdcsType)(this.Vdcs.GetSchemaObject()));
         }
         // Same null-to-flag mapping as for Status: IsEnabled = false is still sent, with
         // IsEnabledSpecified true.
         if (this.IsEnabled != null)
         {
            schemaObject.IsEnabled = (bool)this.IsEnabled;
            schemaObject.IsEnabledSpecified = true;
         }
         else
         {
            schemaObject.IsEnabledSpecified = false;
         }
         
         if ((NetworkPoolReferences != null))
         {
            schemaObject.NetworkPoolReferences = ((NetworkPoolReferencesType)(this.NetworkPoolReferences.GetSchemaObject()));
         }
         return schemaObject;
      }
      
      /// <summary>
      /// Reloads this view from the server. The GET result is applied only after it succeeds, so a
      /// failed request leaves the current fields unchanged and surfaces as the converted
      /// exception.
      /// </summary>
      public override void UpdateViewData()
      {
         ProviderVdcType schemaObject;
         
         try
         {
            schemaObject = Client.RestClient.GetForObject<ProviderVdcType>(GetHref());
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
         
         PopulateFromSchemaObject(schemaObject, Client);
      }
      
      #region Operations
      
      /// <summary>
      /// Life-cycle operation.
      /// </summary>
      public virtual Task CreateMetadata_Task(Metadata metadata)
      {
         // composing the input parameters as a schema object  
         MetadataType schemaMetadata = CommonUtils.ConvertSingleObjectToSchemaObject<MetadataType>(metadata);

         // Uses the view's Href and the literal "/admin/providervdc/{id}/metadata" template.
         // Unlike GetMetadata, it does not go through GetRetrievalMetaUri, so overriding that
         // method does not change this URL.
         string url = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/providervdc/{id}/metadata");
         TaskType result;
         try
         {
            result = Client.RestClient.PostForObject<TaskType>(url, schemaMetadata);
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
         // The POST reply describes a task on the server; it is wrapped in a Task view bound to
         // the same client.
         Task task = new Task(result, Client);
         return task;
      }
      
      /// <summary>
      /// Blocking form: starts the same POST through CreateMetadata_Task and waits on the returned
      /// Task before returning.
      /// </summary>
      public void CreateMetadata(Metadata metadata)
      {
         Task task = CreateMetadata_Task(metadata);
         task.Wait();
      }
      
      public virtual Metadata GetMetadata()
      {
         // The URL is built in three steps. First the view's href gets "/metadata" appended. Next
         // ComposeOperationHref receives that URL, the GetRetrievalMetaUri path plus "/metadata"
         // and the admin template. Last, the result is joined onto the client's base address.
         string url = CommonUtils.BuildUrl(Href, "/metadata");
         url = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, url, CommonUtils.BuildUrl(GetRetrievalMetaUri(), "/metadata"), "/admin/providervdc/{id}/metadata");
         url = CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, url);

         try
         {
            // The cast sits inside the try, so a view of another type raises InvalidCastException,
            // which also passes through ExceptionUtil.ConvertException.
            return (Metadata)Client.GetView(url);
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
      }
      
      /// <summary>
      /// Builds its URL in the same three steps as GetMetadata, with "/vdcReferences" in place of
      /// "/metadata".
      /// </summary>
      public virtual VdcReferences GetVdcReferences()
      {
         string url = CommonUtils.BuildUrl(Href, "/vdcReferences");
         url = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, url, CommonUtils.BuildUrl(GetRetrievalMetaUri(), "/vdcReferences"), "/admin/providervdc/{id}/vdcReferences");
         url = CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, url);

         try
         {
            return (VdcReferences)Client.GetView(url);
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
      }

      /// <summary>
      /// Retrieves the metadata url suffix for the current type.
      /// </summary>
      protected internal virtual string GetRetrievalMetaUri()
      {
         // A path template with an {id} placeholder, used by both GetMetadata and
         // GetVdcReferences. A subclass that overrides it changes the path for those two calls
         // only.
         return "/admin/providervdc/{id}";
      }
      
      #endregion
      
      #endregion
   }
}
