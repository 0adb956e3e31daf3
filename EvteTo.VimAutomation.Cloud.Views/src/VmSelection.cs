/*
 * Holds a reference to a virtual machine chosen from a vApp template and maps it to and from
 * VmSelectionType. PopulateFromSchemaObject reads the common Resource data through the base and
 * converts VmRef into a Reference view. GetSchemaObject writes the common fields and, when set,
 * the reference back into a new schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A virtual machine chosen from a vApp template.
   /// </summary>
   public class VmSelection : Resource
   {
      /// <summary>
      /// Null until the server sends a reference or the setter assigns one.
      /// </summary>
      private Reference _vmRef;

      #region Constructor
      internal VmSelection(EvteTo.VimAutomation.Cloud.Schema.VmSelectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException for any object that is not a VmSelectionType.
         EvteTo.VimAutomation.Cloud.Schema.VmSelectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VmSelectionType)schemaObjectData;
         // Converted with the same client as this view; the result replaces any reference held
         // before.
         this._vmRef = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.VmRef, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VmSelection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VmSelection()
      {
      }
      #endregion

      #region Properties
      public Reference VmRef
      {
         get
         {
            return _vmRef;
         }

         set
         {
            _vmRef = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VmSelectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VmSelectionType();
         // Only the common Resource fields are copied here, without the id, operation key or name
         // that entity views write.
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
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
         // A null VmRef leaves the schema field unset. Otherwise the Reference must give back a
         // ReferenceType, or the cast throws.
         if (this.VmRef != null)
         {
            tempVar.VmRef = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.VmRef.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
