/*
 * Holds an upload location string and a Task view, and converts them to and from
 * FileUploadSocketType. PopulateFromSchemaObject reads both from the schema object.
 * GetSchemaObject writes them back along with the inherited extensions and extra attributes.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;
	
   public class FileUploadSocket : VCloudExtensible
   {
      #region Constructors

      internal FileUploadSocket(schema.FileUploadSocketType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// Copies the location string as is and wraps the schema task as a Task view bound to the
      /// same client, then calls AfterUpdateFromServer.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.FileUploadSocketType  schemaObject = (schema.FileUploadSocketType) schemaObjectData;

         _uploadLocation = schemaObject.uploadLocation;
         _task = SchemaConvertable.ConvertFromSchemaObject<Task>(schemaObject.Task, client);

         AfterUpdateFromServer();
      }

      public FileUploadSocket()
      {
      }
   
      public string UploadLocation
      {
         get { return _uploadLocation; }
         set { _uploadLocation = value; }
      }

      public Task Task
      {
         get { return _task; }
         set { _task = value; }
      }

      /// <summary>
      /// Writes back the location and extra attributes, then the extensions and the task, each
      /// converted by its own GetSchemaObject. A null Task leaves the schema task unset.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.FileUploadSocketType schemaObject = new schema.FileUploadSocketType
                                                {
                                                   uploadLocation = UploadLocation,     
                                                   AnyAttr = this.AnyAttr,     
                                                };
            
         if (VCloudExtension != null) {
            schemaObject.VCloudExtension = new schema.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Task != null) {
            schemaObject.Task = (schema.TaskType)Task.GetSchemaObject();
         }

         return schemaObject;
      }

      #endregion

      #region Private fields
      private string _uploadLocation;
      private Task _task;
      #endregion
   }
}
