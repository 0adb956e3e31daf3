/*
 * View of a list of provider vDC references, made of the Resource fields plus an array of
 * Reference views. Population lets the base class fill its part, converts each schema reference
 * into a Reference view, and then calls AfterUpdateFromServer. GetSchemaObject writes href, type,
 * the extension data, the links and the references into a new VMWProviderVdcReferencesType,
 * converting each nested view with its own GetSchemaObject.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// References to provider vDCs.
   /// </summary>
   public class VMWProviderVdcReferences : Resource
   {
      /// <summary>
      /// One Reference view per provider vDC, in the order the schema object listed them.
      /// </summary>
      private Reference[] _providerVdcReference;

      #region Constructor
      internal VMWProviderVdcReferences(EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcReferencesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcReferencesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcReferencesType)schemaObjectData;
         // A null schema array leaves the field as it was, so references read earlier are kept; an
         // empty array gives an empty one.
         if (schemaObject.ProviderVdcReference != null)
         {
            this._providerVdcReference = new Reference[schemaObject.ProviderVdcReference.Length];
            for (int i = 0; i < schemaObject.ProviderVdcReference.Length; i++)
            {
               // Each reference is converted separately, so view index i matches schema index i.
               this._providerVdcReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.ProviderVdcReference[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VMWProviderVdcReferences(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VMWProviderVdcReferences()
      {
      }
      #endregion

      #region Properties
      public Reference[] ProviderVdcReference
      {
         get
         {
            return _providerVdcReference;
         }

         set
         {
            _providerVdcReference = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         // A new schema object is built on every call and shares no arrays with this view.
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcReferencesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcReferencesType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // The extension and link arrays follow the same rule as the references: null stays null,
         // and each element is converted and cast in order.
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
         // For example, a view with two references gives a ReferenceType array of length two. A
         // null array leaves the schema field null.
         if (this.ProviderVdcReference != null)
         {
            tempVar.ProviderVdcReference = new EvteTo.VimAutomation.Cloud.Schema.ReferenceType[this.ProviderVdcReference.Length];
            for (int i = 0; i < this.ProviderVdcReference.Length; i++)
            {
               // The cast is needed because GetSchemaObject returns object, and it relies on each
               // Reference view building a ReferenceType.
               tempVar.ProviderVdcReference[i] = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.ProviderVdcReference[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
