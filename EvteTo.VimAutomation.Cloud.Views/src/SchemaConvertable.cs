/*
 * Base classes for view objects built from the schema objects that the REST client deserializes.
 * ConvertFromSchemaObject picks a view type for a schema object and invokes its constructor by
 * reflection. The type comes from the requested type for arrays, from the shared schema-type-name
 * map, or from a name in the views namespace. Constructors of VCloudExtensible and its derivatives
 * pass the schema object to the virtual PopulateFromSchemaObject, which copies fields and converts
 * nested extensions and links the same way. Resource.GetSchemaObject goes the other way and
 * rebuilds a ResourceType, and Resource keeps the CloudClient and the href the view was fetched
 * from.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Cloud.Views.Resources;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Base object for some fairly trivial objects that have been broken out of the
   /// XsdExtensible object hierarchy.
   /// </summary>
   public class SchemaConvertable
   {
      /// <summary>
      /// Namespace searched for a view type named after the schema type when the map has no entry.
      /// </summary>
      protected const string VIEWS_NS = "EvteTo.VimAutomation.Cloud.Views";
      private const string SCHEMA_NS = "EvteTo.VimAutomation.Cloud.Schema";

      internal SchemaConvertable(object schemaObject, CloudClient client)
      {
      }

      public SchemaConvertable()
      {
      }

      /// <summary>
      /// Does nothing here; PopulateFromSchemaObject implementations call it last, and
      /// OvfEnvelopeSection hides it with its own version.
      /// </summary>
      internal void AfterUpdateFromServer()
      {
         //NOP;
      }

      internal void BeforeUpdateServerData(object objectToSend)
      {
         //NOP;
      }

      /// <summary>
      /// Views with no schema form return null; Resource overrides this to rebuild a ResourceType.
      /// </summary>
      internal virtual object GetSchemaObject()
      {
         return null;
      }

      internal static T ConvertFromSchemaObject<T>(object schemaObject, CloudClient client) where T : SchemaConvertable
      {
         // A null schema object yields default(T), that is null.
         T retVal = default(T);
         if (schemaObject != null)
         {
            Type viewType = GetViewTypeFromSchemaObject<T>(schemaObject);
            // Prefers a constructor, public or not, taking the schema object's runtime type and a
            // CloudClient, so the view can keep the client. Otherwise it uses a constructor taking
            // only the schema object.
            ConstructorInfo ctor = viewType.GetConstructor(
               BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
               null, new Type[] { schemaObject.GetType(), typeof(CloudClient) }, null);
            
            if (ctor != null)
            {
               retVal = (T)ctor.Invoke(new object[] {schemaObject, client});
            }
            else
            {
               ctor = viewType.GetConstructor(
                  BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                  null, new Type[] { schemaObject.GetType() }, null);
               retVal = (T)ctor.Invoke(new object[] { schemaObject });
            }
         }

         return retVal;
      }

      private static Type GetViewTypeFromSchemaObject<T>(object schemaObject) where T : SchemaConvertable
      {
         Type viewType;
         // For an array payload the requested T is the view type.
         if (schemaObject.GetType().IsArray)
         {
            viewType = typeof(T);
         }
         else if (DataHelper.Instance.SchemaTypeNameToViewTypeMap.ContainsKey(schemaObject.GetType().Name))
         {
            viewType = DataHelper.Instance.SchemaTypeNameToViewTypeMap[schemaObject.GetType().Name];
         }
         else
         {
            // Last resort: removes every "Type" from the schema type name and looks in the views
            // namespace, so a schema type named VAppType maps to
            // EvteTo.VimAutomation.Cloud.Views.VApp.
            viewType = typeof(SchemaConvertable).Assembly.GetType(
                String.Format("{0}.{1}", VIEWS_NS, schemaObject.GetType().Name.Replace("Type", "")));
         }

         // Null when neither the map nor the assembly has a matching type.
         if (viewType == null)
         {
            throw new CloudException(
               String.Format(Strings.Views_SchemaConvertable_ConvertFromSchemaObject_ViewTypeNotFoud, schemaObject.GetType().Name));
         }

         return viewType;
      }

      /// <summary>
      /// Base does nothing; overrides call base first so each level of the hierarchy copies its own
      /// fields.
      /// </summary>
      internal virtual void PopulateFromSchemaObject(object viewData, CloudClient client)
      {
      }
   }

   public abstract class VCloudExtensible : SchemaConvertable
   {
      private XmlAttribute[] _anyAttr;
      private VCloudExtension[] _vCloudExtension;

      internal VCloudExtensible(VCloudExtensibleType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // The call is virtual, so for a derived view the most derived override runs here, before
         // the derived constructor's own body.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         VCloudExtensibleType schemaObject = (VCloudExtensibleType)schemaObjectData;

         this._anyAttr = (XmlAttribute[])schemaObject.AnyAttr;

         // Without extensions in the schema object the field keeps its earlier value; each present
         // extension is converted to a VCloudExtension view with the same client.
         if (schemaObject.VCloudExtension != null)
         {
            this._vCloudExtension =
               new VCloudExtension[schemaObject.VCloudExtension.Length];

            for (int i = 0; i < schemaObject.VCloudExtension.Length; i++)
            {
               this._vCloudExtension[i] = SchemaConvertable.ConvertFromSchemaObject<VCloudExtension>(
                  schemaObject.VCloudExtension[i], client);
            }
         }

         AfterUpdateFromServer();
      }

      public VCloudExtensible()
      {
      }

      /// <remarks/>
      public XmlAttribute[] AnyAttr
      {
         get
         {
            return this._anyAttr;
         }
         set
         {
            this._anyAttr = value;
         }
      }

      /// <remarks/>
      public VCloudExtension[] VCloudExtension
      {
         get
         {
            return this._vCloudExtension;
         }
         set
         {
            this._vCloudExtension = value;
         }
      }
   }

   public class Resource : VCloudExtensible, IOriginalHref
   {
      private string _href;
      private string _type;
      private LinkCollection _link;
      /// <summary>
      /// Client kept by the view and passed to the links it converts.
      /// </summary>
      protected CloudClient c;
      /// <summary>
      /// Address the view was fetched from; CloudClient.GetView sets it through IOriginalHref after
      /// conversion.
      /// </summary>
      internal protected string _originalHref;

      /// <summary>
      /// Constructors for section schema types keep only the client; OvfEnvelopeSection copies the
      /// section's fields itself.
      /// </summary>
      internal Resource(Section_Type schemaObject, CloudClient client)
      {
         this.c = client;
      }

      internal Resource(Section_Type1 schemaObject, CloudClient client)
      {
         this.c = client;
      }

      public Resource(string href, CloudClient client)
      {
         this.c = client;
         _href = href;
      }
      
      public CloudClient Client
      {
         get { return this.c; }
      }

      /// <summary>
      /// Throws unless a derived view overrides it.
      /// </summary>
      public virtual void UpdateViewData()
      {
         throw new NotSupportedException();
      }

      internal Resource(ResourceType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
         this.c = client;
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         // Set before the links are converted because they receive this.c. When this runs from the
         // VCloudExtensible constructor, the Resource constructor has not yet assigned it.
         this.c = client;
         ResourceType schemaObject = (ResourceType)schemaObjectData;
         
         this._href = schemaObject.href;
         this._type = schemaObject.type;

         if (schemaObject.Link != null)
         {
            // Sized from the schema array; each link is converted with this client.
            this._link = (LinkCollection)new Link[schemaObject.Link.Length];
            for (int i = 0; i < schemaObject.Link.Length; i++)
            {
               this._link[i] = SchemaConvertable.ConvertFromSchemaObject<Link>(
                  schemaObject.Link[i], this.c);
            }
         }

         AfterUpdateFromServer();
      }
      public Resource()
      {
      }

      /// <remarks/>
      public string Href
      {
         get
         {
            return this._href;
         }
         set
         {
            this._href = value;
         }
      }

      /// <remarks/>
      public string Type
      {
         get
         {
            return this._type;
         }
         set
         {
            this._type = value;
         }
      }

      /// <remarks/>
      public LinkCollection Link
      {
         get
         {
            return this._link;
         }
         set
         {
            this._link = value;
         }
      }

      string IOriginalHref.OriginalHref
      {
         get
         {
            return _originalHref;
         }
         set
         {
            _originalHref = value;
         }
      }

      internal override object GetSchemaObject()
      {
         // Reverses PopulateFromSchemaObject: copies type, href, extra attributes, extensions and
         // links into a new ResourceType; null arrays stay null.
         ResourceType schemaObject = new ResourceType();
         schemaObject.type = this.Type;
         schemaObject.href = Href;
         ((VCloudExtensibleType)schemaObject).AnyAttr = AnyAttr != null ? AnyAttr.Cast<XmlAttribute>().ToArray() : null;

         if (this.VCloudExtension != null)
         {
            ((VCloudExtensibleType)schemaObject).VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               ((VCloudExtensibleType)schemaObject).VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            schemaObject.Link = new LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      protected internal string GetHref()
      {
         // Falls back to the address the view was fetched from when no Href was populated.
         return Href ?? ((IOriginalHref)this).OriginalHref;
      }
   }

   public abstract class OvfEnvelopeSection : Resource
   {
      /// <summary>
      /// Qualified attribute name searched in the extra attributes when the section has no Href.
      /// </summary>
      private const string HREF_ATTR_NAME = "vcloud:href";

      /// <summary>
      /// Hides VCloudExtensible's AnyAttr field and property; code typed as a base class reads the
      /// base field, not this one.
      /// </summary>
      private XmlAttribute[] _anyAttr;
      /// <summary>
      /// True until a schema object sets it.
      /// </summary>
      private bool _required = true;

      private OvfMsg _info;

      /// <summary>
      /// Hides the base no-op, so it runs only where the static type is OvfEnvelopeSection, as in
      /// PopulateFromSchemaObject below. With Href empty, the first attribute named vcloud:href
      /// supplies it.
      /// </summary>
      internal void AfterUpdateFromServer()
      {
         if (string.IsNullOrEmpty(this.Href) && _anyAttr != null)
         {
            foreach (XmlAttribute anyAttr in this._anyAttr)
            {
               if (anyAttr.Name == HREF_ATTR_NAME)
               {
                  this.Href = anyAttr.Value;
                  break;
               }
            }
         }
      }

      internal OvfEnvelopeSection(Section_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // Copies only the section fields and does not call the base population, so Href comes
         // from the vcloud:href attribute if at all.
         Section_Type schemaObject = (Section_Type)schemaObjectData;

         this._required = schemaObject.required;
         this._anyAttr = (XmlAttribute[])schemaObject.AnyAttr;
         // Info is converted with the same client; a null Info gives a null OvfMsg.
         this._info = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Info, client);

         AfterUpdateFromServer();
      }

      public OvfEnvelopeSection(string href, CloudClient client) : base(href, client)
      {
      }

      public OvfEnvelopeSection()
      {
      }

      /// <remarks/>
      public bool Required
      {
         get
         {
            return this._required;
         }
         set
         {
            this._required = value;
         }
      }

      /// <remarks/>
      public XmlAttribute[] AnyAttr
      {
         get
         {
            return this._anyAttr;
         }
         set
         {
            this._anyAttr = value;
         }
      }

      /// <remarks/>
      public OvfMsg Info
      {
         get
         {
            return this._info;
         }
         set
         {
            this._info = value;
         }
      }
   }
}
