/*
 * Pairs a VimServer view with a ShieldManager view as one registration request, and converts the
 * pair to and from its schema type. On reading, SchemaConvertable converts each nested schema
 * object into its view. On writing, each non-null view is asked for its own schema object, so each
 * nested type does its own mapping.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the registration of a VI server and its shield manager.
   /// </summary>
   public class RegisterVimServerParams : VCloudExtensible
   {
      /// <summary>
      /// Null after the default constructor until it is populated or assigned through the VimServer
      /// property.
      /// </summary>
      private VimServer _vimServer;
      private ShieldManager _shieldManager;

      #region Constructor
      internal RegisterVimServerParams(EvteTo.VimAutomation.Cloud.Schema.RegisterVimServerParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException if a different schema type is passed in, so
         // callers must pass a RegisterVimServerParamsType.
         EvteTo.VimAutomation.Cloud.Schema.RegisterVimServerParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RegisterVimServerParamsType)schemaObjectData;
         this._vimServer = SchemaConvertable.ConvertFromSchemaObject<VimServer>(schemaObject.VimServer, client);
         this._shieldManager = SchemaConvertable.ConvertFromSchemaObject<ShieldManager>(schemaObject.ShieldManager, client);
         // Called only after both nested views are assigned, so the hook sees the complete object.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RegisterVimServerParams()
      {
      }
      #endregion

      #region Properties
      public VimServer VimServer
      {
         get
         {
            return _vimServer;
         }

         set
         {
            _vimServer = value;
         }
      }

      public ShieldManager ShieldManager
      {
         get
         {
            return _shieldManager;
         }

         set
         {
            _shieldManager = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RegisterVimServerParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RegisterVimServerParamsType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // A null server or shield manager is left out of the schema object instead of causing a
         // failure. The casts rely on each nested view returning its own matching schema type.
         if (this.VimServer != null)
         {
            tempVar.VimServer = (EvteTo.VimAutomation.Cloud.Schema.VimServerType)this.VimServer.GetSchemaObject();
         }
         if (this.ShieldManager != null)
         {
            tempVar.ShieldManager = (EvteTo.VimAutomation.Cloud.Schema.ShieldManagerType)this.ShieldManager.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
