/*
 * Carries the parameters of a vApp template upload and converts them to and from their schema
 * form. The constructor that takes a schema object fills the view through
 * PopulateFromSchemaObject, and GetSchemaObject builds a fresh schema object from the current
 * values. ManifestRequired is a nullable bool so that "not given" stays apart from false on both
 * paths.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the upload of a vApp template from an OVF package.
   /// </summary>
   public class UploadVAppTemplateParams : Params
   {
      private bool? _manifestRequired;

      #region Constructor
      internal UploadVAppTemplateParams(EvteTo.VimAutomation.Cloud.Schema.UploadVAppTemplateParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.UploadVAppTemplateParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.UploadVAppTemplateParamsType)schemaObjectData;
         // The value is taken only when the schema object marks it as specified; otherwise the
         // field keeps what it held, so a second call with the flag unset does not reset an
         // earlier value to null.
         if (schemaObject.manifestRequiredSpecified)
         {
            this._manifestRequired = schemaObject.manifestRequired;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public UploadVAppTemplateParams()
      {
      }
      #endregion

      #region Properties
      public bool? ManifestRequired
      {
         get
         {
            return _manifestRequired;
         }

         set
         {
            _manifestRequired = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.UploadVAppTemplateParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.UploadVAppTemplateParamsType();
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.Description = this.Description;
         // A null ManifestRequired leaves manifestRequiredSpecified false, so the value is marked
         // absent rather than sent as false; both true and false set the flag.
         if (this.ManifestRequired.HasValue)
         {
            tempVar.manifestRequired = this.ManifestRequired.Value;
            tempVar.manifestRequiredSpecified = true;
         }
         return tempVar;
      }
   }
}
