/*
 * Wraps a list of organization references, converting between the schema list and an array of
 * Reference views. When data arrives from the server, PopulateFromSchemaObject converts each
 * schema entry through SchemaConvertable. GetSchemaObject converts each Reference back through its
 * own GetSchemaObject. Both keep array order, so index i maps to index i in each direction.
 */
using System;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public class Orgs : Resource {
      private Reference[] _org;
        
      internal Orgs(Schema.OrgsType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         Schema.OrgsType data = (Schema.OrgsType)schemaObjectData;
         // A null Org list leaves the current array untouched, and an empty list gives an empty
         // array. For example, three schema entries yield a three-element array in the same order.
         if (data.Org != null) {
            _org = new Reference[data.Org.Length];
            for (int orgCounter = 0; orgCounter < data.Org.Length; orgCounter++) {
               _org[orgCounter] = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Org[orgCounter], client);
            }
         }
         AfterUpdateFromServer();
      }
      /// <param name="href">URL to the resource.</param>
      /// <param name="client">Client object used for making API calls.</param>
      
      // The primary constructor.
      public Orgs(string href, CloudClient client) : base(href, client) {}
      /// <summary>
      /// The constructor use to create new objects. 
      /// This constructor should not be used if
      /// the new object has a URL.  Use the main constructor instead.
      /// Most New objects are created this way.
      /// </summary>      
      public Orgs() {
      }
      /// <summary>
      /// Returns the stored array itself, so changes made to its elements show up in the next
      /// GetSchemaObject.
      /// </summary>
      public Reference[] Org {
         get {
            return _org;
         }
         set {
            _org = value;
         }
      }

      internal override object GetSchemaObject() {
         Schema.OrgsType schemaObject = new Schema.OrgsType();

         schemaObject.type = this.Type;
         schemaObject.href = this.Href;
         schemaObject.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null) {
            schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];	
            for (int vCloudExtensionCounter = 0; vCloudExtensionCounter < this.VCloudExtension.Length; vCloudExtensionCounter++) {
               schemaObject.VCloudExtension[vCloudExtensionCounter] = (Schema.VCloudExtensionType) this.VCloudExtension[vCloudExtensionCounter].GetSchemaObject();
            }
         }
         if (this.Link != null) {
            schemaObject.Link = new Schema.LinkType[this.Link.Length];	
            for (int LinkCounter = 0; LinkCounter < this.Link.Length; LinkCounter++) {
               schemaObject.Link[LinkCounter] = (Schema.LinkType) this.Link[LinkCounter].GetSchemaObject();
            }
         }
         // A null Org array leaves the schema's Org unset; otherwise a new ReferenceType array of
         // the same length is filled element by element.
         if (this.Org != null) {
            schemaObject.Org = new Schema.ReferenceType[this.Org.Length];	
            for (int OrgCounter = 0; OrgCounter < this.Org.Length; OrgCounter++) {
               schemaObject.Org[OrgCounter] = (Schema.ReferenceType) this.Org[OrgCounter].GetSchemaObject();
            }
         }
         return schemaObject;
      }
   }
}
