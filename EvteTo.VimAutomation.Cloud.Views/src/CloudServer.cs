using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The API root of a cloud server, used for the lookups that are not bound to an object.
   /// </summary>
   public class CloudServer : Resource
   {
      private const string ENTITY_URL = "entity/";

      /// <summary>
      /// Construct from the API root address, for example "https://cloud/api/".
      /// </summary>
      public CloudServer(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Reads the entity with the given id ("urn:vcloud:vapp:…"): its links of relation
      /// "alternate" lead to the views of the object. Returns null when the server sends no body.
      /// </summary>
      /// <param name="id">The id of the object.</param>
      /// <returns>The entity, or null.</returns>
      public Entity GetEntity(string id)
      {
         string entityHref = CommonUtils.BuildUrl(Href, ENTITY_URL + Uri.EscapeDataString(id));
         EntityType schemaObject;
         try
         {
            schemaObject = Client.RestClient.GetForObject<EntityType>(entityHref);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         return SchemaConvertable.ConvertFromSchemaObject<Entity>(schemaObject, Client);
      }
   }
}
