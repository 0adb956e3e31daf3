/*
 * Holds one source item for composing a vApp: a source reference, a vApp-scoped local id,
 * instantiation parameters, network assignments and a storage profile. PopulateFromSchemaObject
 * lets the base class read its part, converts each schema member to its view type with
 * SchemaConvertable (looping over the network assignment array), and finally calls
 * AfterUpdateFromServer. GetSchemaObject runs the other way: it turns each set property back into
 * its schema type and hands the network assignment array to
 * CommonUtils.ConvertArrayToSchemaObject.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A virtual machine, vApp or template to take into a composed or recomposed vApp.
   /// </summary>
   public class SourcedCompositionItemParam : VCloudExtensible
   {
      /// <summary>
      /// Source and StorageProfile are both Reference values, each converted separately.
      /// </summary>
      private Reference _source;
      private string _vAppScopedLocalId;
      private InstantiationParams _instantiationParams;
      /// <summary>
      /// Filled element by element from the schema array, keeping its index order.
      /// </summary>
      private NetworkAssignment[] _networkAssignment;
      private Reference _storageProfile;

      #region Constructor
      internal SourcedCompositionItemParam(EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException unless the data is a
         // SourcedCompositionItemParamType.
         EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType)schemaObjectData;
         this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Source, client);
         // The local id string is copied unchanged, with no conversion.
         this._vAppScopedLocalId = schemaObject.VAppScopedLocalId;
         this._instantiationParams = SchemaConvertable.ConvertFromSchemaObject<InstantiationParams>(schemaObject.InstantiationParams, client);
         // When the schema has no assignment array, this field is not assigned here. Otherwise the
         // new array matches the schema's length, so two schema entries give view entries at
         // indexes 0 and 1.
         if (schemaObject.NetworkAssignment != null)
         {
            this._networkAssignment = new NetworkAssignment[schemaObject.NetworkAssignment.Length];
            for (int i = 0; i < schemaObject.NetworkAssignment.Length; i++)
            {
               this._networkAssignment[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkAssignment>(schemaObject.NetworkAssignment[i], client);
            }
         }
         this._storageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.StorageProfile, client);
         // Called after all five fields have been handled.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public SourcedCompositionItemParam()
      {
      }
      #endregion

      #region Properties
      public Reference Source
      {
         get
         {
            return _source;
         }

         set
         {
            _source = value;
         }
      }

      public string VAppScopedLocalId
      {
         get
         {
            return _vAppScopedLocalId;
         }

         set
         {
            _vAppScopedLocalId = value;
         }
      }

      public InstantiationParams InstantiationParams
      {
         get
         {
            return _instantiationParams;
         }

         set
         {
            _instantiationParams = value;
         }
      }

      public NetworkAssignment[] NetworkAssignment
      {
         get
         {
            return _networkAssignment;
         }

         set
         {
            _networkAssignment = value;
         }
      }

      public Reference StorageProfile
      {
         get
         {
            return _storageProfile;
         }

         set
         {
            _storageProfile = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Source, InstantiationParams and StorageProfile are converted only when set, and each is
         // cast to its schema type.
         if (this.Source != null)
         {
            tempVar.Source = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Source.GetSchemaObject();
         }
         tempVar.VAppScopedLocalId = this.VAppScopedLocalId;
         if (this.InstantiationParams != null)
         {
            tempVar.InstantiationParams = (EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)this.InstantiationParams.GetSchemaObject();
         }
         // Unlike the loop used for extensions, the assignment array is converted by
         // CommonUtils.ConvertArrayToSchemaObject, from NetworkAssignment elements to
         // NetworkAssignmentType.
         tempVar.NetworkAssignment = CommonUtils.ConvertArrayToSchemaObject<NetworkAssignment, EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType>(this.NetworkAssignment);
         if (this.StorageProfile != null)
         {
            tempVar.StorageProfile = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.StorageProfile.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
