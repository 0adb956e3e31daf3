/*
 * Fetches one authentication source by id. The id fills the {sourceId} placeholder of a GET path,
 * and the reply is read as the schema authSource type and wrapped in an AuthSource view tied to
 * this object's client.
 */
using System;
using System.Threading.Tasks;
using Spring.Http;

using EvteTo.VimAutomation.VROps.Views;
using EvteTo.VimAutomation.VROps.Schema;

 namespace EvteTo.VimAutomation.VROps.Views
{
   public partial class ServerApi : ViewBase
   {

      public async Task<AuthSource> GetAuthSourceAsync(string sourceId)
      {
         if (String.IsNullOrEmpty(sourceId))
         {
            throw new ArgumentException("Parameter cannot be null or empty.", "sourceId");
         }

         Params urlParams = new Params();
         // The name given here has to match the {sourceId} placeholder in the path below, or the
         // id is not put into the URL.
         AddTemplateArgument(urlParams, "sourceId", sourceId);
         var client = this.Client;
         var schemaObj = await ExchangeForMessageAsync<authSource>("./api/auth/sources/{sourceId}", HttpMethod.GET, null, urlParams);

         return FromSchemaObject<AuthSource>(client, schemaObj);
      }
   }
}
