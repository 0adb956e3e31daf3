/*
 * Wraps the server's REST endpoints for symptom definitions and alert definitions. Each method
 * fills a fresh Params with query or template arguments. When there is a request body, it converts
 * the input view object to its lowercase schema type. It then sends the request through
 * ExchangeForMessageAsync with a relative path and an HTTP verb, and maps the schema reply back to
 * a view type with FromSchemaObject. Every operation has two overloads, with and without a
 * CancellationToken, whose bodies are otherwise identical, so an edit to one must be copied to its
 * twin.
 */
namespace EvteTo.VimAutomation.VROps.Views {
   using EvteTo.VimAutomation.VROps.Schema;
   using System;
   using System.Threading;
   using System.Threading.Tasks;
   using SchemaTypes = EvteTo.VimAutomation.VROps.Schema;
   using SpringRestClient = Spring.Rest.Client;
   using Spring.Http;
   
   public partial class ServerApi : ViewBase {
      
      /// <summary>
      /// Creates a symptom definition by posting it to ./api/symptomdefinitions. The input is
      /// converted to SchemaTypes.symptomDefinition before sending, and the reply goes through the
      /// opposite conversion, so the caller gets back what the server returned rather than its own
      /// object. No argument check is made on input here, unlike the id check in the read methods.
      /// </summary>
      public async Task<SymptomDefinition> CreateSymptomDefinitionsAsync(SymptomDefinition input, CancellationToken cancellationToken) {
         Params __params = new Params();
         // The client is read into a local before the await and then handed to FromSchemaObject
         // together with the result, so the mapped object is built with the same client that
         // served the request.
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinition>("./api/symptomdefinitions", HttpMethod.POST, ToSchemaObject<SchemaTypes.symptomDefinition>(input), __params, cancellationToken);
         return FromSchemaObject<SymptomDefinition>(_client, _result);
      }

      /// <summary>
      /// Overload without a cancellation token. It mirrors the method above and has to be kept in
      /// step with it.
      /// </summary>
      public async Task<SymptomDefinition> CreateSymptomDefinitionsAsync(SymptomDefinition input) {
         Params __params = new Params();
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinition>("./api/symptomdefinitions", HttpMethod.POST, ToSchemaObject<SchemaTypes.symptomDefinition>(input), __params);
         return FromSchemaObject<SymptomDefinition>(_client, _result);
      }

      /// <summary>
      /// Lists symptom definitions with a GET and no body, passing each filter as a query argument.
      /// The id array becomes one value through ConvertArrayToString, and the nullable page and
      /// pageSize become strings through ConvertToString before they are added. For example, page 2
      /// and pageSize 50 are sent as "2" and "50".
      /// </summary>
      public async Task<SymptomDefinitions> ListSymptomDefinitionsAsync(string adapterKind, string[] id, string name, string resourceKind, Nullable<int> page, Nullable<int> pageSize, CancellationToken cancellationToken) {
         Params __params = new Params();
         AddQueryArgument(__params, "adapterKind", adapterKind);
         AddQueryArgument(__params, "id", ConvertArrayToString(id));
         AddQueryArgument(__params, "name", name);
         AddQueryArgument(__params, "resourceKind", resourceKind);
         AddQueryArgument(__params, "page", ConvertToString(page));
         AddQueryArgument(__params, "pageSize", ConvertToString(pageSize));
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinitions _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinitions>("./api/symptomdefinitions", HttpMethod.GET, null, __params, cancellationToken);
         return FromSchemaObject<SymptomDefinitions>(_client, _result);
      }

      /// <summary>
      /// Same query as the overload above, minus cancellation. The argument order and names must
      /// match it.
      /// </summary>
      public async Task<SymptomDefinitions> ListSymptomDefinitionsAsync(string adapterKind, string[] id, string name, string resourceKind, Nullable<int> page, Nullable<int> pageSize) {
         Params __params = new Params();
         AddQueryArgument(__params, "adapterKind", adapterKind);
         AddQueryArgument(__params, "id", ConvertArrayToString(id));
         AddQueryArgument(__params, "name", name);
         AddQueryArgument(__params, "resourceKind", resourceKind);
         AddQueryArgument(__params, "page", ConvertToString(page));
         AddQueryArgument(__params, "pageSize", ConvertToString(pageSize));
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinitions _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinitions>("./api/symptomdefinitions", HttpMethod.GET, null, __params);
         return FromSchemaObject<SymptomDefinitions>(_client, _result);
      }

      /// <summary>
      /// Reads one symptom definition. The id fills the {id} placeholder of the path template
      /// rather than a query string. A null or empty id throws ArgumentException before any request
      /// is built. A whitespace-only id such as " " still passes, because IsNullOrEmpty does not
      /// check for whitespace.
      /// </summary>
      public async Task<SymptomDefinition> ReadSymptomDefinitionsAsync(string id, CancellationToken cancellationToken) {
         if (string.IsNullOrEmpty(id)) {
            throw new ArgumentException("Parameter cannot be null or empty.", "id");
         }
         Params __params = new Params();
         AddTemplateArgument(__params, "id", id);
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinition>("./api/symptomdefinitions/{id}", HttpMethod.GET, null, __params, cancellationToken);
         return FromSchemaObject<SymptomDefinition>(_client, _result);
      }

      /// <summary>
      /// Untokened twin of the read above, with the same id check that throws before the request.
      /// </summary>
      public async Task<SymptomDefinition> ReadSymptomDefinitionsAsync(string id) {
         if (string.IsNullOrEmpty(id)) {
            throw new ArgumentException("Parameter cannot be null or empty.", "id");
         }
         Params __params = new Params();
         AddTemplateArgument(__params, "id", id);
         SpringRestClient.IRestOperations _client = this.Client;
         symptomDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.symptomDefinition>("./api/symptomdefinitions/{id}", HttpMethod.GET, null, __params);
         return FromSchemaObject<SymptomDefinition>(_client, _result);
      }

      /// <summary>
      /// Posts an alert definition to ./api/alertdefinitions, using the same convert, send and
      /// convert-back steps as symptom creation, but with the alertDefinition schema type.
      /// </summary>
      public async Task<AlertDefinition> CreateAlertDefinitionsAsync(AlertDefinition input, CancellationToken cancellationToken) {
         Params __params = new Params();
         SpringRestClient.IRestOperations _client = this.Client;
         alertDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.alertDefinition>("./api/alertdefinitions", HttpMethod.POST, ToSchemaObject<SchemaTypes.alertDefinition>(input), __params, cancellationToken);
         return FromSchemaObject<AlertDefinition>(_client, _result);
      }

      public async Task<AlertDefinition> CreateAlertDefinitionsAsync(AlertDefinition input) {
         Params __params = new Params();
         SpringRestClient.IRestOperations _client = this.Client;
         alertDefinition _result = await this.ExchangeForMessageAsync<SchemaTypes.alertDefinition>("./api/alertdefinitions", HttpMethod.POST, ToSchemaObject<SchemaTypes.alertDefinition>(input), __params);
         return FromSchemaObject<AlertDefinition>(_client, _result);
      }

      /// <summary>
      /// Lists alert definitions. Unlike the symptom list, it takes no name filter, so only
      /// adapterKind, id, resourceKind, page and pageSize reach the query.
      /// </summary>
      public async Task<AlertDefinitions> ListAlertDefinitionsAsync(string adapterKind, string[] id, string resourceKind, Nullable<int> page, Nullable<int> pageSize, CancellationToken cancellationToken) {
         Params __params = new Params();
         AddQueryArgument(__params, "adapterKind", adapterKind);
         AddQueryArgument(__params, "id", ConvertArrayToString(id));
         AddQueryArgument(__params, "resourceKind", resourceKind);
         AddQueryArgument(__params, "page", ConvertToString(page));
         AddQueryArgument(__params, "pageSize", ConvertToString(pageSize));
         SpringRestClient.IRestOperations _client = this.Client;
         alertDefinitions _result = await this.ExchangeForMessageAsync<SchemaTypes.alertDefinitions>("./api/alertdefinitions", HttpMethod.GET, null, __params, cancellationToken);
         return FromSchemaObject<AlertDefinitions>(_client, _result);
      }

      /// <summary>
      /// Overload without cancellation for the alert list. It builds the same five query arguments
      /// in the same order.
      /// </summary>
      public async Task<AlertDefinitions> ListAlertDefinitionsAsync(string adapterKind, string[] id, string resourceKind, Nullable<int> page, Nullable<int> pageSize) {
         Params __params = new Params();
         AddQueryArgument(__params, "adapterKind", adapterKind);
         AddQueryArgument(__params, "id", ConvertArrayToString(id));
         AddQueryArgument(__params, "resourceKind", resourceKind);
         AddQueryArgument(__params, "page", ConvertToString(page));
         AddQueryArgument(__params, "pageSize", ConvertToString(pageSize));
         SpringRestClient.IRestOperations _client = this.Client;
         alertDefinitions _result = await this.ExchangeForMessageAsync<SchemaTypes.alertDefinitions>("./api/alertdefinitions", HttpMethod.GET, null, __params);
         return FromSchemaObject<AlertDefinitions>(_client, _result);
      }
   }
}
