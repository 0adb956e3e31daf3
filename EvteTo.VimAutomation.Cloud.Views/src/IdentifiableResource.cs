/*
 * Adds an id and an operation key to the resource view, and maps them to and from an
 * IdentifiableResourceType schema object. PopulateFromSchemaObject runs the base copy first, then
 * copies these two fields, then calls the AfterUpdateFromServer hook. GetSchemaObject builds a new
 * schema object from the current id, type, operation key, href, attributes, extensions and links.
 * The two properties only read and write fields, so changes stay local until a schema object is
 * built from them.
 */
using System;

using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Identifiable Resource Type
   /// </summary>
   public class IdentifiableResource : Resource
   {
      private string _id;
      private string _operationKey;

      #region Constructor
      internal IdentifiableResource(IdentifiableResourceType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // PopulateFromSchemaObject is virtual, so for a derived type this call runs the
         // most-derived override.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         IdentifiableResourceType schemaObject = (IdentifiableResourceType)schemaObjectData;
         this._id = schemaObject.id;
         this._operationKey = schemaObject.operationKey;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public IdentifiableResource(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IdentifiableResource()
      {
      }
      #endregion

      #region Properties
      public string Id
      {
         get
         {
            return _id;
         }

         set
         {
            _id = value;
         }
      }

      public string OperationKey
      {
         get
         {
            return _operationKey;
         }

         set
         {
            _operationKey = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
          IdentifiableResourceType tempVar = new IdentifiableResourceType();
          tempVar.id = this.Id;
          tempVar.type = this.Type;
          tempVar.operationKey = this.OperationKey;
          tempVar.href = this.Href;
          tempVar.AnyAttr = this.AnyAttr;
          // Extensions and links are converted element by element into schema arrays of the same
          // length; when either collection is null, its schema field is left unset.
          if (this.VCloudExtension != null)
          {
              tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
              for (int i = 0; i < this.VCloudExtension.Length; i++)
              {
                  tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
              }
          }
          if (this.Link != null)
          {
              tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
              for (int i = 0; i < this.Link.Length; i++)
              {
                  tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
              }
          }
          return tempVar;
      }

       /// <summary>
       /// Start a task that deletes the identified resource. If the resource
       /// is deletable, this will be a generic operation. Otherwise an
       /// exception will be thrown.
       /// </summary>
       /// <returns>A vcloud task that watches over the deletion.</returns>
      public virtual Task Delete_Task()
      {
         // Throws NotSupportedException for any resource type that does not override this method,
         // so callers must be ready for that exception.
         throw new NotSupportedException();
      }
   }
}
