/*
 * Carries the single target datastore reference for relocating a virtual machine, and converts it
 * to and from its schema type. It derives directly from SchemaConvertable, so GetSchemaObject
 * copies only the datastore: no href, links or extension data.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the relocation of a virtual machine to another datastore.
   /// </summary>
   public class RelocateParams : SchemaConvertable
   {
      /// <summary>
      /// Null after the default constructor until it is populated or assigned.
      /// </summary>
      private Reference _datastore;

      #region Constructor
      internal RelocateParams(EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The datastore is converted through SchemaConvertable before AfterUpdateFromServer runs, so
      /// the hook sees it already set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType)schemaObjectData;
         this._datastore = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Datastore, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public RelocateParams()
      {
      }
      #endregion

      #region Properties
      public Reference Datastore
      {
         get
         {
            return _datastore;
         }

         set
         {
            _datastore = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.RelocateParamsType();
         // With no datastore assigned, the schema object is returned with Datastore unset rather
         // than throwing.
         if (this.Datastore != null)
         {
            tempVar.Datastore = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Datastore.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
