/*
 * Names a source and a storage profile, both References, for instantiating a standalone virtual
 * machine, and converts them to and from SourcedVmInstantiationParamsType.
 * PopulateFromSchemaObject has the base class read its part, converts Source and StorageProfile
 * with SchemaConvertable, then calls AfterUpdateFromServer. GetSchemaObject writes AnyAttr, the
 * extensions and whichever of the two references are set into a new schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A virtual machine template to instantiate as a standalone virtual machine.
   /// </summary>
   public class SourcedVmInstantiationParams : VCloudExtensible
   {
      /// <summary>
      /// Two independent references. Either may be null in the view, and a null one is then left
      /// out of the schema object.
      /// </summary>
      private Reference _source;
      private Reference _storageProfile;

      #region Constructor
      internal SourcedVmInstantiationParams(EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException unless the data is a
         // SourcedVmInstantiationParamsType.
         EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType)schemaObjectData;
         this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.Source, client);
         this._storageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.StorageProfile, client);
         // Called once both references have been converted.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public SourcedVmInstantiationParams()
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
         EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType();
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions are copied into a new array of equal length, with one GetSchemaObject call
         // per element.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Each reference is converted only when set, and its result must cast to ReferenceType.
         if (this.Source != null)
         {
            tempVar.Source = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.Source.GetSchemaObject();
         }
         if (this.StorageProfile != null)
         {
            tempVar.StorageProfile = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.StorageProfile.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
