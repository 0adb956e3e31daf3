/*
 * Holds the parameters for merging provider VDCs: a list of references, carried along with the
 * Resource fields. PopulateFromSchemaObject turns each ReferenceType in the schema array into a
 * Reference view. GetSchemaObject does the reverse, rebuilding type, href, any-attributes,
 * extensions, links and the reference array. The class adds no operations of its own.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdcMergeParams type [created by XML schema editor for type providerVdcMergeParamsType].
   /// </summary>
   public class ProviderVdcMergeParams : Resource
   {
      #region Fields
      
      /// <summary>
      /// One Reference per entry in the schema array. It stays null when the schema object carried
      /// no array.
      /// </summary>
      private Reference[] _providerVdcReference;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdcMergeParams(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcMergeParamsType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcMergeParamsType value = (ProviderVdcMergeParamsType)schemaObjectData;
         
         // A null schema array leaves the field as it was; an empty one gives an empty Reference
         // array. Elements are converted in order, so index i here matches index i in the schema.
         if ((value.ProviderVdcReference != null))
         {
            _providerVdcReference = new Reference[value.ProviderVdcReference.Length];
            for (int index = 0; (index < value.ProviderVdcReference.Length); index = (index + 1))
            {
               // Each element is converted with the same client, so the resulting views can make
               // their own calls.
               _providerVdcReference[index] = SchemaConvertable.ConvertFromSchemaObject<Reference>(value.ProviderVdcReference[index], client);
            }
         }
         
         // Runs only after the reference array is fully built.
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// Creates a view known only by its href, with no references filled in.
      /// </summary>
      public ProviderVdcMergeParams(string href, CloudClient client) : base(href, client)
      {
      }
      
      public ProviderVdcMergeParams() : base()
      {
      }

      #endregion

      #region Properties
      
      #endregion
      
      #region Public Properties
      
      public Reference[] ProviderVdcReference
      {
         get
         {
            return _providerVdcReference;
         }
         
         set
         {
            this._providerVdcReference = value;
         }
      }
      
      #endregion
      
      #region Methods
      
      /// <summary>
      /// Copies type and href from the base, but no id, name or description.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcMergeParamsType schemaObject = new ProviderVdcMergeParamsType();
         schemaObject.type = base.Type;
         schemaObject.href = base.Href;
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            
            for (int index = 0; (index < this.VCloudExtension.Length); index = (index + 1))
            {
               schemaObject.VCloudExtension[index] = ((VCloudExtensionType)(VCloudExtension[index].GetSchemaObject()));
            }
         }
                  
         if ((Link != null))
         {
            schemaObject.Link = new LinkType[this.Link.Length];
            
            for (int index = 0; (index < this.Link.Length); index = (index + 1))
            {
               schemaObject.Link[index] = ((LinkType)(this.Link[index].GetSchemaObject()));
            }
         }
         
         // A null property leaves the schema field unset. Each element must be non-null, because
         // its GetSchemaObject result is cast to ReferenceType.
         if ((ProviderVdcReference != null))
         {
            schemaObject.ProviderVdcReference = new ReferenceType[ProviderVdcReference.Length];
            
            for (int index = 0; (index < ProviderVdcReference.Length); index = (index + 1))
            {
               schemaObject.ProviderVdcReference[index] = ((ReferenceType)(ProviderVdcReference[index].GetSchemaObject()));
            }
         }
         return schemaObject;
      }
      
      #region Operations
      
      #endregion
      
      #endregion
   }
}
