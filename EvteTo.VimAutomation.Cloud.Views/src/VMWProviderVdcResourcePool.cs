/*
 * Represents one resource pool of a provider vDC as a view object and converts it to and from the
 * matching schema type. PopulateFromSchemaObject first lets the base class fill the shared
 * resource fields, then copies this type's four fields and finally runs AfterUpdateFromServer.
 * GetSchemaObject works the other way and builds a fresh schema object from the current property
 * values. The optional primary flag is carried through a nullable field paired with the schema's
 * primarySpecified flag. Through ViewBaseMirroredObject, the object can also be resolved to its
 * vSphere-side view by way of its vim object reference.
 */
using System;
using System.Xml;

using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Util;

using Util = EvteTo.VimAutomation.Cloud.Views.Util;
using Types = EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// .Net View representation of VMWProviderVdcResourcePool object from genericTypes.xsd
   /// </summary>
   public class VMWProviderVdcResourcePool : Resource, ViewBaseMirroredObject
   {
         #region View Members

      // 0..1
      private System.Nullable<System.Boolean> _primary;

      // 0..1
      private VimObjectRef _resourcePoolVimObjectRef;

      // 0..1
      private Reference _resourcePoolRef;

      // 1
      private System.Boolean _enabled;

      #endregion

         #region ViewBaseMirroredObject implementation
      /// <summary>
      /// Yields null when no vim object reference is set; otherwise InteropUtil looks the view up
      /// by that reference, passing the requested property names through unchanged.
      /// </summary>
      object ViewBaseMirroredObject.GetVIView(string[] properties)
      {
         object viObject = null;

         if (ResourcePoolVimObjectRef != null)
         {
            viObject = InteropUtil.GetViewByRef(this.ResourcePoolVimObjectRef, this.Client, properties);
         }
         return viObject;
      }

      #endregion

      #region Constructors

      internal VMWProviderVdcResourcePool(Types.VMWProviderVdcResourcePoolType schemaObject, CloudClient client)
         : base(schemaObject, client) 
      {
         // The base constructor gets the same schema object, and this call then fills the fields
         // declared in this class.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         Types.VMWProviderVdcResourcePoolType schemaObject = (Types.VMWProviderVdcResourcePoolType)schemaObjectData;

         // _primary is overwritten only when the schema marks primary as present. If it is absent,
         // the old value stays: null on a new object, or whatever an earlier populate left there.
         if (schemaObject.primarySpecified == true)
         {
            _primary = schemaObject.primary;
         }

         _resourcePoolVimObjectRef = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(schemaObject.ResourcePoolVimObjectRef, client);
         _resourcePoolRef = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.ResourcePoolRef, client);
         // Enabled occurs exactly once in the schema, so it is copied without any presence check.
         _enabled = schemaObject.Enabled;

         // Runs last, after every field from the schema object has been set.
         AfterUpdateFromServer();
      }


      public VMWProviderVdcResourcePool(string href, CloudClient client)
         : base(href, client)
      {
      }


      /// <summary>
      /// Default constructor.
      /// </summary>
      public VMWProviderVdcResourcePool()
      {
      }

      #endregion

      #region Public Properties
      /// <summary>
      /// Gets or sets the Primary property described in the View Model.
      /// </summary>
      public System.Nullable<System.Boolean> Primary
      {
         get
         {
            return _primary;
         }
         set
         {
            _primary = value;
         }
      }
      /// <summary>
      /// Gets or sets the ResourcePoolVimObjectRef property described in the View Model.
      /// </summary>
      public VimObjectRef ResourcePoolVimObjectRef
      {
         get
         {
            return _resourcePoolVimObjectRef;
         }
         set
         {
            _resourcePoolVimObjectRef = value;
         }
      }
      /// <summary>
      /// Gets or sets the ResourcePoolRef property described in the View Model.
      /// </summary>
      public Reference ResourcePoolRef
      {
         get
         {
            return _resourcePoolRef;
         }
         set
         {
            _resourcePoolRef = value;
         }
      }
      /// <summary>
      /// Gets or sets the Enabled property described in the View Model.
      /// </summary>
      public System.Boolean Enabled
      {
         get
         {
            return _enabled;
         }
         set
         {
            _enabled = value;
         }
      }
      #endregion

      #region Internal Conversion

      internal override System.Object GetSchemaObject()
      {
         Types.VMWProviderVdcResourcePoolType schemaObject = new Types.VMWProviderVdcResourcePoolType();

         // For example, Primary = true gives primary = true with primarySpecified = true. Primary
         // = null gives primarySpecified = false, which under the XmlSerializer Specified
         // convention leaves the element out.
         if (this.Primary != null)
         {
            schemaObject.primary = this.Primary.Value;
            schemaObject.primarySpecified = true;
         }
         else
         {
            schemaObject.primarySpecified = false;
         }

         schemaObject.type = this.Type;
         
         schemaObject.href = this.Href;
         
         schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
         // Extensions and links become new arrays of the same length, built by converting each
         // element in turn. A null source leaves the schema field unset.
         if (this.VCloudExtension != null)
         {
            schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               schemaObject.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         // Each reference is converted only when it is set; otherwise the schema field keeps its
         // default.
         if (this.ResourcePoolVimObjectRef != null)
         {
            schemaObject.ResourcePoolVimObjectRef = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefType)this.ResourcePoolVimObjectRef.GetSchemaObject();
         }
         if (this.ResourcePoolRef != null)
         {
            schemaObject.ResourcePoolRef = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.ResourcePoolRef.GetSchemaObject();
         }
         // Always written; an instance that never had Enabled assigned sends false, the bool
         // default.
         schemaObject.Enabled = this.Enabled;

         return schemaObject;
      }

      #endregion
   }
}
