/*
 * Views a provider VDC storage profile: an Entity with an optional enabled flag, a units string,
 * and optional total and used capacity held as doubles. PopulateFromSchemaObject fills these from
 * a ProviderVdcStorageProfileType, and GetSchemaObject builds a new one from the current
 * properties plus the inherited Entity fields. UpdateViewData reloads the instance from its href.
 * The metadata operations build URLs under the "/admin/pvdcStorageProfile/{id}" path. They either
 * post new metadata as a Task, which the blocking form waits on, or read existing metadata as a
 * view. REST errors are rethrown after ExceptionUtil.ConvertException.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdcStorageProfile type [created by XML schema editor for type providerVdcStorageProfileType].
   /// </summary>
   public class ProviderVdcStorageProfile : Entity
   {
      #region Fields
      
      /// <summary>
      /// Null means the server sent no enabled flag; GetSchemaObject maps null back to
      /// EnabledSpecified = false.
      /// </summary>
      private Nullable<bool> _enabled;
      
      private string _units;
      
      /// <summary>
      /// Doubles, unlike the long amounts in ProviderVdcCapacity; null marks a value the server did
      /// not send.
      /// </summary>
      private Nullable<double> _capacityTotal;
      
      private Nullable<double> _capacityUsed;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdcStorageProfile(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcStorageProfileType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         // Fills the profile fields from the same schema object and client that the base
         // constructor just received.
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Entity fields are filled first, then the profile fields, then AfterUpdateFromServer runs.
      /// UpdateViewData also calls this on an existing instance.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcStorageProfileType value = (ProviderVdcStorageProfileType)schemaObjectData;
         
         // When a Specified flag is false the field is not reset, so a refresh that omits Enabled,
         // CapacityTotal or CapacityUsed keeps the earlier value.
         if (value.EnabledSpecified)
         {
            _enabled = value.Enabled;
         }
         // Copied as given, including null.
         _units = value.Units;
         
         if (value.CapacityTotalSpecified)
         {
            _capacityTotal = value.CapacityTotal;
         }
         
         if (value.CapacityUsedSpecified)
         {
            _capacityUsed = value.CapacityUsed;
         }
         
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// Creates a view known only by its href; UpdateViewData loads the data.
      /// </summary>
      public ProviderVdcStorageProfile(string href, CloudClient client) : base(href, client)
      {
      }
      
      /// <summary>
      /// For local construction; no href or client is attached.
      /// </summary>
      public ProviderVdcStorageProfile() : base()
      {
      }

      #endregion

      #region Properties
      
      #endregion
      
      #region Public Properties
      
      public Nullable<bool> Enabled
      {
         get
         {
            return _enabled;
         }
         
         set
         {
            this._enabled = value;
         }
      }
      
      public string Units
      {
         get
         {
            return _units;
         }
         
         set
         {
            this._units = value;
         }
      }
      
      public Nullable<double> CapacityTotal
      {
         get
         {
            return _capacityTotal;
         }
         
         set
         {
            this._capacityTotal = value;
         }
      }
      
      public Nullable<double> CapacityUsed
      {
         get
         {
            return _capacityUsed;
         }
         
         set
         {
            this._capacityUsed = value;
         }
      }
      
      #endregion
      
      #region Methods
      
      /// <summary>
      /// Copies the Entity fields (id, name, type, operation key, href and description), the
      /// extensions, the links and the tasks, then the profile fields.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcStorageProfileType schemaObject = new ProviderVdcStorageProfileType();
         schemaObject.id = base.Id;
         schemaObject.name = base.Name;
         schemaObject.type = base.Type;
         schemaObject.operationKey = base.OperationKey;
         schemaObject.href = base.Href;
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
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
         // Example: Enabled = false still writes Enabled false with EnabledSpecified true; only
         // null clears the flag. The two capacities work the same way, so CapacityUsed = 0.0 is
         // sent as a present zero.
         if (this.Enabled != null)
         {
            schemaObject.Enabled = (bool)this.Enabled;
            schemaObject.EnabledSpecified = true;
         }
         else
         {
            schemaObject.EnabledSpecified = false;
         }
         schemaObject.Units = Units;
         if (this.CapacityTotal != null)
         {
            schemaObject.CapacityTotal = (double)this.CapacityTotal;
            schemaObject.CapacityTotalSpecified = true;
         }
         else
         {
            schemaObject.CapacityTotalSpecified = false;
         }
         if (this.CapacityUsed != null)
         {
            schemaObject.CapacityUsed = (double)this.CapacityUsed;
            schemaObject.CapacityUsedSpecified = true;
         }
         else
         {
            schemaObject.CapacityUsedSpecified = false;
         }
         return schemaObject;
      }
      
      /// <summary>
      /// Fetches the profile with a GET on its href and only then repopulates, so a failed request
      /// leaves the fields unchanged.
      /// </summary>
      public override void UpdateViewData()
      {
         ProviderVdcStorageProfileType schemaObject;
         
         try
         {
            schemaObject = Client.RestClient.GetForObject<ProviderVdcStorageProfileType>(GetHref());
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

         // Uses the literal template rather than GetRetrievalMetaUri, so overriding that method
         // does not change this URL.
         string url = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/pvdcStorageProfile/{id}/metadata");
         TaskType result;
         try
         {
            result = Client.RestClient.PostForObject<TaskType>(url, schemaMetadata);
         }
         catch (System.Exception ex)
         {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
         // The server's task reply is wrapped in a Task view with the same client.
         Task task = new Task(result, Client);
         return task;
      }
      
      /// <summary>
      /// Blocks until the Task returned by CreateMetadata_Task completes.
      /// </summary>
      public void CreateMetadata(Metadata metadata)
      {
         Task task = CreateMetadata_Task(metadata);
         task.Wait();
      }
      
      public virtual Metadata GetMetadata()
      {
         string url = CommonUtils.BuildUrl(Href, "/metadata");
         // Combines the href-based URL with the GetRetrievalMetaUri path plus "/metadata" and the
         // admin template. The next line then joins the result onto the client's base address.
         url = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, url, CommonUtils.BuildUrl(GetRetrievalMetaUri(), "/metadata"), "/admin/pvdcStorageProfile/{id}/metadata");
         url = CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, url);

         try
         {
            // The cast is inside the try, so a view of another type also passes through
            // ExceptionUtil.ConvertException.
            return (Metadata)Client.GetView(url);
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
         // Read only by GetMetadata in this class; an override changes the path that call uses.
         return "/admin/pvdcStorageProfile/{id}";
      }
      
      #endregion
      
      #endregion
   }
}
