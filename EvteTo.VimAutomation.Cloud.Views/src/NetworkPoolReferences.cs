/*
 * Holds a list of network pool references and converts it to and from NetworkPoolReferencesType.
 * On load, the base populate step runs first, and then each schema ReferenceType is turned into a
 * Reference view, keeping the same order. On the way back, extensions and references each become
 * schema arrays of the same length, built by calling GetSchemaObject on every element.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to network pools.
   /// </summary>
   public class NetworkPoolReferences : VCloudExtensible
   {
      private Reference[] _networkPoolReference;

      #region Constructor
      internal NetworkPoolReferences(EvteTo.VimAutomation.Cloud.Schema.NetworkPoolReferencesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkPoolReferencesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkPoolReferencesType)schemaObjectData;
         // When the schema array is null, the field keeps its current value, which is null on a
         // fresh object. An empty schema array gives an empty Reference array.
         if (schemaObject.NetworkPoolReference != null)
         {
            this._networkPoolReference = new Reference[schemaObject.NetworkPoolReference.Length];
            for (int i = 0; i < schemaObject.NetworkPoolReference.Length; i++)
            {
               // Every element is converted with the same client, so slot i of the view array
               // matches slot i of the schema array. For example, three references fill slots 0, 1
               // and 2.
               this._networkPoolReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.NetworkPoolReference[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkPoolReferences()
      {
      }
      #endregion

      #region Properties
      public Reference[] NetworkPoolReference
      {
         get
         {
            return _networkPoolReference;
         }

         set
         {
            _networkPoolReference = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkPoolReferencesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkPoolReferencesType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // A null list leaves the schema field unset. A null element inside the list throws
         // NullReferenceException at its GetSchemaObject call. A result that is not a
         // ReferenceType throws InvalidCastException.
         if (this.NetworkPoolReference != null)
         {
            tempVar.NetworkPoolReference = new EvteTo.VimAutomation.Cloud.Schema.ReferenceType[this.NetworkPoolReference.Length];
            for (int i = 0; i < this.NetworkPoolReference.Length; i++)
            {
               tempVar.NetworkPoolReference[i] = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.NetworkPoolReference[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
