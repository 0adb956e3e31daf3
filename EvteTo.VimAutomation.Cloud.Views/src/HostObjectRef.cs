/*
 * Extends a VIM object reference with a username and password. They are copied from a
 * HostObjectRefType and written back into a new one by GetSchemaObject.
 */
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class HostObjectRef : VimObjectRef
   {
      #region Fields

      private string _username;
      private string _password;

      #endregion Fields

      #region Properties

      public string Username {
       get { return _username; }
         set { _username = value; }
      }

      public string Password {
       get { return _password; }
         set { _password = value; }
      }

      #endregion Properties

      #region Methods

      internal HostObjectRef(SchemaObject.HostObjectRefType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Base fields come first, then the two credentials. AfterUpdateFromServer runs after both
      /// are set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.HostObjectRefType) schemaObjectData;
         Username = convertedSchemaObject.Username;
         Password = convertedSchemaObject.Password;
         AfterUpdateFromServer();
      }

      public HostObjectRef() {}
      
      /// <summary>
      /// Rebuilds the reference from VimServerRef, MoRef and VimObjectType; VimServerRef is
      /// converted only when it is non-null. Username and Password are then added as they stand, so
      /// null credentials stay null.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.HostObjectRefType();
         if (VimServerRef != null)         
         {
            returnValue.VimServerRef = (SchemaObject.ReferenceType) VimServerRef.GetSchemaObject();
         }
         returnValue.MoRef = MoRef;
         returnValue.VimObjectType = VimObjectType;
         returnValue.Username = Username;
         returnValue.Password = Password;
         return returnValue;
      }

      #endregion Methods
   }
}
