/*
 * Adds a relation string to the inherited reference data and maps a link to and from LinkType. Rel
 * and Relation are two names for one backing field, so setting either one changes both.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class Link:Reference{
      
      private string _rel;
      
      internal Link(LinkType schemaObject, CloudClient client) : 
              base(schemaObject, client){
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// Only rel is read here; everything else is left to the base call that runs first.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LinkType source = ((LinkType)(schemaObjectData));
         this._rel = source.rel;
         this.AfterUpdateFromServer();
      }
      
      public Link() : 
            base() {
      }
      
      public string Rel {
         get {
            return this._rel;
         }
         set {
            this._rel = value;
         }
      }
      
      /// <summary>
      /// The relation of the link to the object that holds it; the same value as Rel.
      /// </summary>
      public string Relation {
         get {
            return this._rel;
         }
         set {
            this._rel = value;
         }
      }
      
      /// <summary>
      /// Writes the inherited id and name together with rel, type, href and AnyAttr, and rebuilds
      /// each extension through its own GetSchemaObject.
      /// </summary>
      internal override object GetSchemaObject() {
         LinkType result = new LinkType();
         result.id =  Id;
         result.name =  Name;
         result.rel =  Rel;
         result.type =  Type;
         result.href =  Href;
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         return result;
      }
   }
}
