/*
 * Keeps a session's user name and organization name alongside the Resource fields it inherits, and
 * converts both ways with SessionType. PopulateFromSchemaObject lets Resource read its part, then
 * takes user and org and calls AfterUpdateFromServer. GetSchemaObject writes href, type, AnyAttr,
 * extensions and links into a new SessionType, then adds User and Org.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The session of a logged in user, with the user name, the organization name and links to
   /// the organization list and the other entry points.
   /// </summary>
   public class Session : Resource
   {
      /// <summary>
      /// Set from the schema's user and org fields, or through the User and Org setters.
      /// </summary>
      private string _user;
      private string _org;

      #region Constructor
      internal Session(EvteTo.VimAutomation.Cloud.Schema.SessionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException unless the data is a SessionType.
         EvteTo.VimAutomation.Cloud.Schema.SessionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.SessionType)schemaObjectData;
         this._user = schemaObject.user;
         this._org = schemaObject.org;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Session(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Session()
      {
      }
      #endregion

      #region Properties
      public string User
      {
         get
         {
            return _user;
         }

         set
         {
            _user = value;
         }
      }

      public string Org
      {
         get
         {
            return _org;
         }

         set
         {
            _org = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.SessionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SessionType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions and links are each copied, element by element, into new arrays of the same
         // length. A null array is skipped, so the matching schema field is not assigned.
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
         // User and Org are written last and may be null.
         tempVar.user = this.User;
         tempVar.org = this.Org;
         return tempVar;
      }
   }
}
