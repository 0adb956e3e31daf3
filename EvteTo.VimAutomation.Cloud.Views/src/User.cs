/*
 * Represents an organization user as a view that can be read from, written to and deleted on the
 * server. PopulateFromSchemaObject copies a UserType into private fields, turning the role and the
 * group list into views, and GetSchemaObject goes the other way, building a new UserType from the
 * inherited entity values and the user's own. UpdateViewData refreshes the fields with a GET on
 * the view's href, UpdateServerData_Task sends the GetSchemaObject result with PUT, and
 * Delete_Task issues DELETE; the two blocking forms wait on the returned server task. Failures of
 * the REST calls are rethrown as the exception ExceptionUtil.ConvertException produces.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A user of an organization.
   /// </summary>
   public class User : Entity
   {
      /// <summary>
      /// Kept as a view, like _role; GetSchemaObject turns it back into its schema form only when
      /// it is not null.
      /// </summary>
      private GroupsList _groupReferences;
      /// <summary>
      /// Nullable so that a flag the server did not send stays apart from false; the same holds for
      /// _isEnabled.
      /// </summary>
      private bool? _isGroupRole;
      private string _fullName;
      private bool? _isEnabled;
      private string _password;
      private Reference _role;
      private string _nameInSource;

      #region Constructor
      internal User(EvteTo.VimAutomation.Cloud.Schema.UserType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.UserType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.UserType)schemaObjectData;
         this._fullName = schemaObject.FullName;
         // The enabled and group-role flags are copied only when marked specified; otherwise the
         // fields keep their earlier values, so a refresh through UpdateViewData that omits them
         // leaves the old flags in place.
         if (schemaObject.IsEnabledSpecified)
         {
            this._isEnabled = schemaObject.IsEnabled;
         }
         this._password = schemaObject.Password;
         // Role and GroupReferences are converted into views bound to the same client that was
         // passed in.
         this._role = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Role, client);
         this._nameInSource = schemaObject.NameInSource;
         this._groupReferences = SchemaConvertable.ConvertFromSchemaObject<GroupsList>(schemaObject.GroupReferences, client);
         if (schemaObject.IsGroupRoleSpecified)
         {
            this._isGroupRole = schemaObject.IsGroupRole;
         }
         // Runs after every field is set, so the hook sees the fully populated user.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public User(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public User()
      {
      }
      #endregion

      #region Properties
      public string FullName
      {
         get
         {
            return _fullName;
         }

         set
         {
            _fullName = value;
         }
      }

      public bool? IsEnabled
      {
         get
         {
            return _isEnabled;
         }

         set
         {
            _isEnabled = value;
         }
      }

      public string Password
      {
         get
         {
            return _password;
         }

         set
         {
            _password = value;
         }
      }

      public Reference Role
      {
         get
         {
            return _role;
         }

         set
         {
            _role = value;
         }
      }

      public string NameInSource
      {
         get
         {
            return _nameInSource;
         }

         set
         {
            _nameInSource = value;
         }
      }

      public GroupsList GroupReferences
      {
         get
         {
            return _groupReferences;
         }

         set
         {
            _groupReferences = value;
         }
      }

      public bool? IsGroupRole
      {
         get
         {
            return _isGroupRole;
         }

         set
         {
            _isGroupRole = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         // A new UserType is built on each call, so changes made through the properties show up in
         // the next result.
         EvteTo.VimAutomation.Cloud.Schema.UserType tempVar = new EvteTo.VimAutomation.Cloud.Schema.UserType();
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
         // Links are converted one by one like the extensions; a null array leaves the schema Link
         // unset.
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
         // Tasks, Role and GroupReferences are converted only when set, so a null view never
         // reaches its GetSchemaObject call.
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         tempVar.FullName = this.FullName;
         // A null flag leaves IsEnabledSpecified false, marking the value absent; IsGroupRole
         // below follows the same pattern.
         if (this.IsEnabled.HasValue)
         {
            tempVar.IsEnabled = this.IsEnabled.Value;
            tempVar.IsEnabledSpecified = true;
         }
         tempVar.Password = this.Password;
         if (this.Role != null)
         {
            tempVar.Role = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Role.GetSchemaObject();
         }
         tempVar.NameInSource = this.NameInSource;
         if (this.GroupReferences != null)
         {
            tempVar.GroupReferences = (EvteTo.VimAutomation.Cloud.Schema.GroupsListType)this.GroupReferences.GetSchemaObject();
         }
         if (this.IsGroupRole.HasValue)
         {
            tempVar.IsGroupRole = this.IsGroupRole.Value;
            tempVar.IsGroupRoleSpecified = true;
         }
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view and replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.UserType schemaObject;
         try
         {
            // Fetches the current UserType from the view's href; a failure is rethrown in
            // converted form before any field is touched, so a failed read leaves the view
            // unchanged.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.UserType>(GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Uses the same population path as the constructor, so the rule about unspecified flags
         // applies to a refresh too.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT and returns the server task
      /// without waiting for it.
      /// </summary>
      public Task UpdateServerData_Task()
      {
         EvteTo.VimAutomation.Cloud.Schema.UserType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.UserType)GetSchemaObject();
         // The hook gets the schema object before it is handed to the request callback, so any
         // change it makes becomes part of the PUT body.
         BeforeUpdateServerData(schemaObject);
         // The callback writes the UserType as the request body with the client's message
         // converters, and the extractor reads the response body as a TaskType.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.UserType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            // The PUT yields a task describing the server-side update, not the updated user; the
            // view itself is not refreshed here.
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Blocking form of UpdateServerData_Task: sends the PUT, then waits on the returned task.
      /// </summary>
      public void UpdateServerData()
      {
         Task task = UpdateServerData_Task();
         task.Wait();
      }

      /// <summary>
      /// Deletes the object with DELETE on its href and returns the server task.
      /// </summary>
      public override Task Delete_Task()
      {
         // A DELETE carries no body, so only an Accept header for TaskType is set instead of an
         // entity callback.
         var requestCallback = new Spring.Rest.Client.Support.AcceptHeaderRequestCallback(typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.TaskType taskData;
         try
         {
            taskData = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(GetHref(), Spring.Http.HttpMethod.DELETE, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // The returned task tracks the deletion on the server; the view's fields are left as they
         // were.
         return new Task(taskData, Client);
      }

      /// <summary>
      /// Deletes the object and waits until the server task completes.
      /// </summary>
      public void Delete()
      {
         Task task = Delete_Task();
         task.Wait();
      }
   }
}
