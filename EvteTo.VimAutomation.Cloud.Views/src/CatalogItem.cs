/*
 * Wraps a catalog item of the cloud REST API as an editable view and moves its data both ways
 * between the view and its schema object. The internal constructor and UpdateViewData fill the
 * fields through PopulateFromSchemaObject. GetSchemaObject rebuilds a schema object from the
 * current properties, which UpdateServerData then PUTs back to Href. The other operations post to
 * URLs derived from Href and wrap the returned TaskType in a Task, and each blocking variant calls
 * its _Task counterpart and waits on it. REST failures are rethrown through
 * ExceptionUtil.ConvertException with the owning client.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;

   public class CatalogItem : Entity
   {
      #region Constructors

      /// <summary>
      /// Builds a view from a schema object that has already been fetched. The base constructor
      /// runs first, then this level's fields are copied from the same object.
      /// </summary>
      internal CatalogItem(schema.CatalogItemType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// Fills the base fields first, then casts to CatalogItemType, so passing any other schema
      /// type throws InvalidCastException. Optional values are read only when their Specified flag
      /// is set. The property array is converted element by element into a new array of the same
      /// length, so three PropertyType entries give a three-element Property array.
      /// AfterUpdateFromServer runs last, after every field of this level is set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CatalogItemType  schemaObject = (schema.CatalogItemType) schemaObjectData;

         if (schemaObject.sizeSpecified) {
            _size = schemaObject.size;
         }
         _entity = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Entity, client);
         if (schemaObject.Property != null) {
            _property = new Property[ schemaObject.Property.Length ];
            for (int i = 0; i < schemaObject.Property.Length; i++) {
               _property[i] = SchemaConvertable.ConvertFromSchemaObject<Property>(schemaObject.Property[i], client);
            }
         }
         if (schemaObject.DateCreatedSpecified) {
            _dateCreated = schemaObject.DateCreated;
         }
         if (schemaObject.VersionNumberSpecified) {
            _versionNumber = schemaObject.VersionNumber;
         }

         AfterUpdateFromServer();
      }

      /// <summary>
      /// Creates a view that knows only its address. The data fields stay at null until
      /// UpdateViewData loads them.
      /// </summary>
      public CatalogItem(string href, CloudClient client)
         : base(href, client) {
      }

      /// <summary>
      /// Parameterless form for building an item locally; no client is passed here.
      /// </summary>
      public CatalogItem()
      {
      }
   
      public Nullable<long> Size
      {
         get { return _size; }
         set { _size = value; }
      }

      public Reference Entity
      {
         get { return _entity; }
         set { _entity = value; }
      }

      public Property[] Property
      {
         get { return _property; }
         set { _property = value; }
      }

      public Nullable<System.DateTime> DateCreated
      {
         get { return _dateCreated; }
         set { _dateCreated = value; }
      }

      public Nullable<long> VersionNumber
      {
         get { return _versionNumber; }
         set { _versionNumber = value; }
      }

      /// <summary>
      /// Rebuilds a new CatalogItemType from the current property values, including inherited ones
      /// such as Id, Name, Href, links, description and tasks. Each nullable maps to a value plus
      /// its Specified flag: a Size of 2048 sets size to 2048 and sizeSpecified to true, while a
      /// null Size only sets sizeSpecified to false. Arrays are copied element by element through
      /// each element's own GetSchemaObject, and null arrays or references are left unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CatalogItemType schemaObject = new schema.CatalogItemType
                                               {
                                                  id = Id,     
                                                  name = Name,     
                                                  type = Type,     
                                                  operationKey = OperationKey,     
                                                  href = Href,     
                                                  AnyAttr = this.AnyAttr,     
                                               };
            
         if (Size != null) {
            schemaObject.size = Size.Value;
            schemaObject.sizeSpecified = true;
         }
         else {
            schemaObject.sizeSpecified = false;
         }
         if (VCloudExtension != null) {
            schemaObject.VCloudExtension = new schema.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Link != null) {
            schemaObject.Link = new schema.LinkType[Link.Length];
            for (int i = 0; i < Link.Length; i++)
            {
               schemaObject.Link[i] = (schema.LinkType)Link[i].GetSchemaObject();
            }
         }
	       schemaObject.Description = this.Description;
         if (Tasks != null) {
            schemaObject.Tasks = (schema.TasksInProgressType)Tasks.GetSchemaObject();
         }
         if (Entity != null) {
            schemaObject.Entity = (schema.ReferenceType)Entity.GetSchemaObject();
         }
         if (Property != null) {
            schemaObject.Property = new schema.PropertyType[Property.Length];
            for (int i = 0; i < Property.Length; i++)
            {
               schemaObject.Property[i] = (schema.PropertyType)Property[i].GetSchemaObject();
            }
         }
         if (DateCreated != null) {
            schemaObject.DateCreated = DateCreated.Value;
            schemaObject.DateCreatedSpecified = true;
         }
         else {
            schemaObject.DateCreatedSpecified = false;
         }
         if (VersionNumber != null) {
            schemaObject.VersionNumber = VersionNumber.Value;
            schemaObject.VersionNumberSpecified = true;
         }
         else {
            schemaObject.VersionNumberSpecified = false;
         }

         return schemaObject;
      }

      /// <summary>
      /// Reloads this view in place. It GETs the address from GetHref as a CatalogItemType and
      /// repopulates the fields from it.
      /// </summary>
      public override void UpdateViewData()
      {
         schema.CatalogItemType updatedObject;
         try {
            updatedObject = Client.RestClient.GetForObject<schema.CatalogItemType>(GetHref());
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }

         PopulateFromSchemaObject(updatedObject, Client);
      }

      /// <summary>
      /// Converts the metadata to its schema form, builds the operation URL from the client's base
      /// address, this item's Href and the metadata template, and POSTs it. The server answers with
      /// a TaskType, which is returned as a Task without waiting, so the caller decides whether to
      /// block.
      /// </summary>
      public virtual Task CreateMetadata_Task(Metadata metadata)
      {
     		 schema.MetadataType input = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<schema.MetadataType>(metadata);  
         schema.TaskType output;
         String url;
     		 url = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri,this.Href, "/catalogItem/{id}/metadata" );
         try {
            output = Client.RestClient.PostForObject<schema.TaskType>(url, input);
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
     		 Task result = new Task(output, this.Client);
         return result;
      }

      /// <summary>
      /// Blocking form of CreateMetadata_Task that returns only after the task's Wait returns. The
      /// Wait call is outside any exception conversion.
      /// </summary>
      public void CreateMetadata(Metadata metadata)
      {
         Task task = CreateMetadata_Task(metadata);
         task.Wait();
      }

      /// <summary>
      /// Sends an HTTP DELETE to Href. No local field is cleared, so this view still holds its data
      /// afterwards.
      /// </summary>
      public void Delete()
      {
         try {
            Client.RestClient.Delete(Href);
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
      }

      /// <summary>
      /// Pushes the current property values to the server with a PUT to Href. The schema object is
      /// built first and handed to BeforeUpdateServerData before it is serialized, so the request
      /// carries whatever that hook leaves in it. The request callback and the response extractor
      /// both use the client's message converters to write and read CatalogItemType. The reply
      /// becomes a new CatalogItem and this instance is not refreshed, so callers should use the
      /// returned object.
      /// </summary>
      public CatalogItem UpdateServerData()
      {
         schema.CatalogItemType   theData = (schema.CatalogItemType) GetSchemaObject();
         BeforeUpdateServerData(theData);

         Spring.Rest.Client.Support.HttpEntityRequestCallback   request
            = new Spring.Rest.Client.Support.HttpEntityRequestCallback(theData, typeof(schema.CatalogItemType), Client.RestClient.MessageConverters);
         Spring.Rest.Client.Support.MessageConverterResponseExtractor<schema.CatalogItemType>   extractor
            = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<schema.CatalogItemType>(Client.RestClient.MessageConverters);

         schema.CatalogItemType updatedObject;
         try {
            updatedObject
               = Client.RestClient.Execute<schema.CatalogItemType>(Href, Spring.Http.HttpMethod.PUT, request, extractor);
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }

         CatalogItem result = new CatalogItem(updatedObject, Client);
         return result;
      }
      /// <summary>
      /// Reads the metadata at Href plus /metadata through Client.GetView. The cast is inside the
      /// try, so a view of another type also surfaces through ExceptionUtil.ConvertException.
      /// </summary>
      public virtual Metadata GetMetadata()
      {
         String url;
         url = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.BuildUrl(this.Href, "/metadata" );
         try {
            return (Metadata)Client.GetView(url );
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
      }

      /// <summary>
      /// Posts to the sync action URL with a null body and returns the server's task without
      /// waiting; Sync is the blocking form.
      /// </summary>
      public virtual Task Sync_Task()
      {
         object input = null;  
         schema.TaskType output;
         String url;
     		 url = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri,this.Href, "/catalogItem/{id}/action/sync" );
         try {
            output = Client.RestClient.PostForObject<schema.TaskType>(url, input);
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }
     		 Task result = new Task(output, this.Client);
         return result;
      }

      public void Sync()
      {
         Task task = Sync_Task();
         task.Wait();
      }

      #endregion

      #region Private fields
      /// <summary>
      /// Backing fields. The nullable ones stay null until a value is assigned or a schema object
      /// with the matching Specified flag set is read.
      /// </summary>
      private Nullable<long> _size;
      private Reference _entity;
      private Property[] _property;
      private Nullable<System.DateTime> _dateCreated;
      private Nullable<long> _versionNumber;
      #endregion
   }
}
