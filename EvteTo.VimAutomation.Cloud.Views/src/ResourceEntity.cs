/*
 * Extends the entity view with a file list and an optional integer status, and converts both to
 * and from ResourceEntityType. Status follows the XML serializer pattern of a value paired with a
 * Specified flag. On reading, the flag decides whether the value is taken; on writing, a non-null
 * Status sets both the value and the flag. Files goes through SchemaConvertable on the way in and
 * through the FilesList view's own GetSchemaObject on the way out.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Resource Entity Type: an entity that has files on the server and a creation status.
   /// </summary>
   public class ResourceEntity : Entity
   {
      private FilesList _files;
      /// <summary>
      /// Null when no status is known.
      /// </summary>
      private int? _status;

      #region Constructor
      internal ResourceEntity(EvteTo.VimAutomation.Cloud.Schema.ResourceEntityType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.ResourceEntityType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ResourceEntityType)schemaObjectData;
         this._files = SchemaConvertable.ConvertFromSchemaObject<FilesList>(schemaObject.Files, client);
         // When statusSpecified is false, the existing _status is kept, not cleared. A second
         // population of the same object with no status therefore leaves the earlier value in
         // place.
         if (schemaObject.statusSpecified)
         {
            this._status = schemaObject.status;
         }
         // Runs after both Files and Status are assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public ResourceEntity(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ResourceEntity()
      {
      }
      #endregion

      #region Properties
      public FilesList Files
      {
         get
         {
            return _files;
         }

         set
         {
            _files = value;
         }
      }

      public int? Status
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ResourceEntityType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ResourceEntityType();
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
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
         tempVar.name = this.Name;
         tempVar.Description = this.Description;
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         if (this.Files != null)
         {
            tempVar.Files = (EvteTo.VimAutomation.Cloud.Schema.FilesListType)this.Files.GetSchemaObject();
         }
         // Setting statusSpecified is what makes the serializer write status at all. For example,
         // Status 3 writes status 3 with the flag set to true. Status 0 is also written, because
         // only HasValue is tested. A null Status leaves the flag false and the value at its
         // default.
         if (this.Status.HasValue)
         {
            tempVar.status = this.Status.Value;
            tempVar.statusSpecified = true;
         }
         return tempVar;
      }
   }
}
