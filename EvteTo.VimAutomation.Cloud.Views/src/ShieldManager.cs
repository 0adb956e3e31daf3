/*
 * Represents a shield manager entity that adds a user name, a password and a URL to the Entity
 * fields, converting to and from ShieldManagerType. PopulateFromSchemaObject lets Entity read its
 * part, then copies the three strings and calls AfterUpdateFromServer. GetSchemaObject writes
 * every inherited field and then the three strings into a new ShieldManagerType. The password read
 * from the server is therefore carried in any schema object this method produces.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The network shield manager of a VI server.
   /// </summary>
   public class ShieldManager : Entity
   {
      /// <summary>
      /// The three strings are copied from the schema object unchanged and handed back unchanged by
      /// GetSchemaObject.
      /// </summary>
      private string _username;
      private string _password;
      private string _url;

      #region Constructor
      internal ShieldManager(EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException unless the data is a ShieldManagerType.
         EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType)schemaObjectData;
         this._username = schemaObject.Username;
         this._password = schemaObject.Password;
         this._url = schemaObject.Url;
         // Runs only after Username, Password and Url have all been taken from the schema object.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public ShieldManager(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public ShieldManager()
      {
      }
      #endregion

      #region Properties
      public string Username
      {
         get
         {
            return _username;
         }

         set
         {
            _username = value;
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

      public string Url
      {
         get
         {
            return _url;
         }

         set
         {
            _url = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType tempVar = new EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType();
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions and links are converted into new arrays of equal length. A null array is not
         // assigned in the output.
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
         // Tasks is converted only when set, and the result must cast to TasksInProgressType.
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         // The three strings are written as they are, null included, and no check is made on the
         // URL's form.
         tempVar.Username = this.Username;
         tempVar.Password = this.Password;
         tempVar.Url = this.Url;
         return tempVar;
      }
   }
}
