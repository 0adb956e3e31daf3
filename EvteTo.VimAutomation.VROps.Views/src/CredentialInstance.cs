namespace EvteTo.VimAutomation.VROps.Views {
	using System;
	using System.Linq.Expressions;
	using Spring.Rest.Client;
	using Spring.Http;
	using EvteTo.VimAutomation.VROps.Schema;
	/// <summary>
	/// Model object for 'CredentialInstance'
	/// </summary>
	[SchemaType(typeof(credentialInstance))]
	public class CredentialInstance : ViewBase {
		/// <summary>
		/// The client is passed to the base class first, so Client is available when nested Fields
		/// entries are built from the schema object.
		/// </summary>
		public CredentialInstance(IRestOperations client, credentialInstance schemaObject) : base(client) {
			this.PopulateFromSchemaObject(schemaObject);
		}
		public CredentialInstance() {
		}
		/// <summary>
		/// Copies every wire field onto this view, calling the base class first so its fields are
		/// filled before this class's own.
		/// </summary>
		protected void PopulateFromSchemaObject(credentialInstance schemaObject) {
			base.PopulateFromSchemaObject(schemaObject);
			this.Name = schemaObject.name;
			this.AdapterKindKey = schemaObject.adapterKindKey;
			this.CredentialKindKey = schemaObject.credentialKindKey;
			// Each name/value pair is wrapped as a Namevalue view bound to the same Client, so the
			// nested objects can make their own calls.
			this.Fields = ConvertArray(schemaObject.fields, x => FromSchemaObject<Namevalue>(Client, x));
			// Any and AnyAttr hold the XML elements and attributes the schema does not name; they
			// are copied by reference so they survive a round trip back to the wire form.
			this.Any = schemaObject.Any;
			this.Id = schemaObject.id;
			this.AnyAttr = schemaObject.AnyAttr;
		}
		/// <summary>
		/// Mirror of PopulateFromSchemaObject; a property added to one method has to be added to
		/// the other or it is lost on update.
		/// </summary>
		protected void PopulateSchemaObject(credentialInstance schemaObject) {
			base.PopulateSchemaObject(schemaObject);
			schemaObject.name = this.Name;
			schemaObject.adapterKindKey = this.AdapterKindKey;
			schemaObject.credentialKindKey = this.CredentialKindKey;
			// Fields is converted back entry by entry to the namevalue wire type.
			schemaObject.fields = ConvertArray(this.Fields, ToSchemaObject<namevalue>);
			schemaObject.Any = this.Any;
			schemaObject.id = this.Id;
			schemaObject.AnyAttr = this.AnyAttr;
		}
		/// <summary>
		/// Builds a fresh credentialInstance each call, so changes to the returned object never
		/// flow back into this view.
		/// </summary>
		protected override object ToSchemaObject() {
			var schemaObject = new credentialInstance();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		/// <summary>
		/// Property for Name
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Property for AdapterKindKey
		/// </summary>
		public string AdapterKindKey { get; set; }
		/// <summary>
		/// Property for CredentialKindKey
		/// </summary>
		public string CredentialKindKey { get; set; }
		/// <summary>
		/// Property for Fields
		/// </summary>
		public Namevalue[] Fields { get; set; }
		/// <summary>
		/// Property for Any
		/// </summary>
		public System.Xml.XmlElement[] Any { get; set; }
		/// <summary>
		/// Property for Id
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// Property for AnyAttr
		/// </summary>
		public System.Xml.XmlAttribute[] AnyAttr { get; set; }
		/// <summary>
		/// Delete Credential
		/// </summary>
		/// <remarks>
		/// Deletes a specific credential 
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}")]
		[EmitterInfo(@"Operation", @"Delete")]
		public void DeleteCredential() {
			// Id is supplied as the {id} template argument, so it must be set, normally by
			// PopulateFromSchemaObject, before calling; a default-constructed instance has no Id
			// until one is assigned.
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			// No body is sent with the delete, so only Id from this instance affects the request.
			this.Exchange(@"./api/credentials/{id}", HttpMethod.DELETE, null, @params);
		}
		/// <summary>
		/// Delete Credential
		/// </summary>
		/// <remarks>
		/// Deletes a specific credential 
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}")]
		[EmitterInfo(@"Operation", @"Delete")]
		public async System.Threading.Tasks.Task DeleteCredentialAsync(System.Threading.CancellationToken cancellationToken) {
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			// The token is handed to ExchangeAsync, so cancelling it is observed by the exchange
			// call itself.
			await this.ExchangeAsync(@"./api/credentials/{id}", HttpMethod.DELETE, null, @params, cancellationToken);
		}
		/// <summary>
		/// Delete Credential
		/// </summary>
		/// <remarks>
		/// Deletes a specific credential 
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}")]
		[EmitterInfo(@"Operation", @"Delete")]
		public async System.Threading.Tasks.Task DeleteCredentialAsync() {
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			await this.ExchangeAsync(@"./api/credentials/{id}", HttpMethod.DELETE, null, @params);
		}
		/// <summary>
		/// Get Resources Using Specific Credential
		/// </summary>
		/// <remarks>
		/// <p>Returns the resources that are monitoring using this credential</p>
		///  <p></p><h2>Constraints</h2> <br /><h3>Produces</h3>
		/// 		<p>application/json</p>
		///  
		/// </remarks>
		/// <param name="page">The page number you want to retrieve [optional, default = 0]</param>
		/// <param name="pageSize">The number of objects you want to display on a page [optional, default = 1000]</param>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/resources")]
		[EmitterInfo(@"Operation", @"Get")]
		public ResourceDtoList GetResourcesUsingCredential(System.Nullable<int> page = default, System.Nullable<int> pageSize = default) {
			var @params = new Params();
			// Page and pageSize are nullable; a null value is still passed through ConvertToString
			// to AddQueryArgument, and the parameter docs give the server defaults as page 0 and
			// pageSize 1000.
			AddQueryArgument(@params, @"page", ConvertToString(page));
			AddQueryArgument(@params, @"pageSize", ConvertToString(pageSize));
			// The template argument is added after the query arguments; each is added under its
			// own name, so the order of these three calls does not change the request.
			AddTemplateArgument(@params, @"id", this.Id);
			// The JSON reply is read as the resourceDtoList wire type and then wrapped as a
			// ResourceDtoList sharing this instance's Client.
			return FromSchemaObject<ResourceDtoList>(this.Client, this.ExchangeForMessage<resourceDtoList>(@"./api/credentials/{id}/resources", HttpMethod.GET, null, @params));
		}
		/// <summary>
		/// Get Resources Using Specific Credential
		/// </summary>
		/// <remarks>
		/// <p>Returns the resources that are monitoring using this credential</p>
		///  <p></p><h2>Constraints</h2> <br /><h3>Produces</h3>
		/// 		<p>application/json</p>
		///  
		/// </remarks>
		/// <param name="page">The page number you want to retrieve [optional, default = 0]</param>
		/// <param name="pageSize">The number of objects you want to display on a page [optional, default = 1000]</param>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/resources")]
		[EmitterInfo(@"Operation", @"Get")]
		public async System.Threading.Tasks.Task<ResourceDtoList> GetResourcesUsingCredentialAsync(System.Threading.CancellationToken cancellationToken, System.Nullable<int> page = default, System.Nullable<int> pageSize = default) {
			var @params = new Params();
			AddQueryArgument(@params, @"page", ConvertToString(page));
			AddQueryArgument(@params, @"pageSize", ConvertToString(pageSize));
			AddTemplateArgument(@params, @"id", this.Id);
			// Same request as the blocking form; the token reaches the exchange call, and the
			// wrapping into ResourceDtoList only happens once the awaited reply arrives.
			return FromSchemaObject<ResourceDtoList>(this.Client, await this.ExchangeForMessageAsync<resourceDtoList>(@"./api/credentials/{id}/resources", HttpMethod.GET, null, @params, cancellationToken));
		}
		/// <summary>
		/// Get Resources Using Specific Credential
		/// </summary>
		/// <remarks>
		/// <p>Returns the resources that are monitoring using this credential</p>
		///  <p></p><h2>Constraints</h2> <br /><h3>Produces</h3>
		/// 		<p>application/json</p>
		///  
		/// </remarks>
		/// <param name="page">The page number you want to retrieve [optional, default = 0]</param>
		/// <param name="pageSize">The number of objects you want to display on a page [optional, default = 1000]</param>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/resources")]
		[EmitterInfo(@"Operation", @"Get")]
		public async System.Threading.Tasks.Task<ResourceDtoList> GetResourcesUsingCredentialAsync(System.Nullable<int> page = default, System.Nullable<int> pageSize = default) {
			var @params = new Params();
			AddQueryArgument(@params, @"page", ConvertToString(page));
			AddQueryArgument(@params, @"pageSize", ConvertToString(pageSize));
			AddTemplateArgument(@params, @"id", this.Id);
			return FromSchemaObject<ResourceDtoList>(this.Client, await this.ExchangeForMessageAsync<resourceDtoList>(@"./api/credentials/{id}/resources", HttpMethod.GET, null, @params));
		}
		/// <summary>
		/// Get Adapter Instances Using This CredentialInstance
		/// </summary>
		/// <remarks>
		/// Returns Adapter Instance Reference using this CredentialInstance
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/adapters")]
		[EmitterInfo(@"Operation", @"Get")]
		public AdapterInstancesInfoDto GetAdapterInstancesUsingCredential() {
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			// The adapters endpoint takes no paging arguments, so the reply is read as a single
			// adapterInstancesInfoDto.
			return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, this.ExchangeForMessage<adapterInstancesInfoDto>(@"./api/credentials/{id}/adapters", HttpMethod.GET, null, @params));
		}
		/// <summary>
		/// Get Adapter Instances Using This CredentialInstance
		/// </summary>
		/// <remarks>
		/// Returns Adapter Instance Reference using this CredentialInstance
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/adapters")]
		[EmitterInfo(@"Operation", @"Get")]
		public async System.Threading.Tasks.Task<AdapterInstancesInfoDto> GetAdapterInstancesUsingCredentialAsync(System.Threading.CancellationToken cancellationToken) {
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, await this.ExchangeForMessageAsync<adapterInstancesInfoDto>(@"./api/credentials/{id}/adapters", HttpMethod.GET, null, @params, cancellationToken));
		}
		/// <summary>
		/// Get Adapter Instances Using This CredentialInstance
		/// </summary>
		/// <remarks>
		/// Returns Adapter Instance Reference using this CredentialInstance
		/// </remarks>
		/// <param name="id">Credential instance id </param>
		[EmitterInfo(@"Href", @"/api/credentials/{id}/adapters")]
		[EmitterInfo(@"Operation", @"Get")]
		public async System.Threading.Tasks.Task<AdapterInstancesInfoDto> GetAdapterInstancesUsingCredentialAsync() {
			var @params = new Params();
			AddTemplateArgument(@params, @"id", this.Id);
			return FromSchemaObject<AdapterInstancesInfoDto>(this.Client, await this.ExchangeForMessageAsync<adapterInstancesInfoDto>(@"./api/credentials/{id}/adapters", HttpMethod.GET, null, @params));
		}
		/// <summary>
		/// Update CredentialInstance
		/// </summary>
		/// <remarks>
		/// Updates a specific credential object and return the updated credential instance
		/// </remarks>
		[EmitterInfo(@"Href", @"/api/credentials")]
		[EmitterInfo(@"Operation", @"Put")]
		public CredentialInstance UpdateCredential() {
			// No template or query arguments are added here; the empty Params is passed only
			// because the exchange call requires one.
			var @params = new Params();
			// The result is a new CredentialInstance built from the server's reply; this instance
			// keeps its current values and is not refreshed in place.
			return FromSchemaObject<CredentialInstance>(this.Client, this.ExchangeForMessage<credentialInstance>(@"./api/credentials", HttpMethod.PUT, ToSchemaObject<credentialInstance>(this), @params));
		}
		/// <summary>
		/// Update CredentialInstance
		/// </summary>
		/// <remarks>
		/// Updates a specific credential object and return the updated credential instance
		/// </remarks>
		[EmitterInfo(@"Href", @"/api/credentials")]
		[EmitterInfo(@"Operation", @"Put")]
		public async System.Threading.Tasks.Task<CredentialInstance> UpdateCredentialAsync(System.Threading.CancellationToken cancellationToken) {
			// The whole object, Id included, is serialized as the request body; the path carries
			// no id, so the body alone identifies which credential is updated.
			var @params = new Params();
			return FromSchemaObject<CredentialInstance>(this.Client, await this.ExchangeForMessageAsync<credentialInstance>(@"./api/credentials", HttpMethod.PUT, ToSchemaObject<credentialInstance>(this), @params, cancellationToken));
		}
		/// <summary>
		/// Update CredentialInstance
		/// </summary>
		/// <remarks>
		/// Updates a specific credential object and return the updated credential instance
		/// </remarks>
		[EmitterInfo(@"Href", @"/api/credentials")]
		[EmitterInfo(@"Operation", @"Put")]
		public async System.Threading.Tasks.Task<CredentialInstance> UpdateCredentialAsync() {
			var @params = new Params();
			return FromSchemaObject<CredentialInstance>(this.Client, await this.ExchangeForMessageAsync<credentialInstance>(@"./api/credentials", HttpMethod.PUT, ToSchemaObject<credentialInstance>(this), @params));
		}
	}
}
