/*
 * Holds a list of provider VDC references, each a Reference view, along with the extension data
 * from VCloudExtensible. PopulateFromSchemaObject converts the schema array element by element
 * into views. GetSchemaObject rebuilds a ProviderVdcReferencesType from the current array and
 * extensions. There is no href, refresh or operation here, so instances come from other views or
 * are built locally.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// This item represents a class to support ProviderVdcReferences type [created by XML schema editor for type providerVdcReferencesType].
   /// </summary>
   public class ProviderVdcReferences : VCloudExtensible
   {
      #region Fields
      
      /// <summary>
      /// Null when the schema object had no array; otherwise it has the same length and order as
      /// that array.
      /// </summary>
      private Reference[] _providerVdcReference;
      
      #endregion

      #region Constructors
      
      /// <summary>
      /// Intentionally internal/hidden constructor.
      /// </summary>
      internal ProviderVdcReferences(EvteTo.VimAutomation.Cloud.Schema.ProviderVdcReferencesType schemaObject, CloudClient client) : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }
      
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         
         ProviderVdcReferencesType value = (ProviderVdcReferencesType)schemaObjectData;
         
         // Skipped entirely when the schema array is null, which leaves any earlier value in
         // place; an empty array gives an empty result.
         if ((value.ProviderVdcReference != null))
         {
            _providerVdcReference = new Reference[value.ProviderVdcReference.Length];
            for (int index = 0; (index < value.ProviderVdcReference.Length); index = (index + 1))
            {
               _providerVdcReference[index] = SchemaConvertable.ConvertFromSchemaObject<Reference>(value.ProviderVdcReference[index], client);
            }
         }
         
         // Runs after the array is complete.
         AfterUpdateFromServer();
      }
      
      public ProviderVdcReferences() : base()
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
      /// Copies only AnyAttr, the extensions and the reference array; there is no href, id or type
      /// to carry.
      /// </summary>
      internal override object GetSchemaObject()
      {
         ProviderVdcReferencesType schemaObject = new ProviderVdcReferencesType();
         schemaObject.AnyAttr = (XmlAttribute[])base.AnyAttr;
         
         if ((this.VCloudExtension != null))
         {
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            
            for (int index = 0; (index < this.VCloudExtension.Length); index = (index + 1))
            {
               schemaObject.VCloudExtension[index] = ((VCloudExtensionType)(VCloudExtension[index].GetSchemaObject()));
            }
         }
         
         // A null property stays unset on the schema object. Every element must be non-null, since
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
