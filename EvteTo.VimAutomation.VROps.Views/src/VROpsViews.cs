/*
 * Wraps XML schema objects for privileges, privilege groups, privilege keys, property contents and
 * recommendations in view classes that hold a Spring REST client. Each view's client constructor
 * first hands the client to ViewBase and then copies fields in with PopulateFromSchemaObject.
 * ToSchemaObject copies them back out into a new schema instance through PopulateSchemaObject.
 * Nested objects and arrays are converted one element at a time through the base helpers
 * ConvertArray, FromSchemaObject and ToSchemaObject. Recommendation also sends delete and update
 * requests through the shared client, using its Id for the URL and its own schema form as the PUT
 * body.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Spring.Http;
using Spring.Http.Converters;
using Spring.Http.Converters.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Privilege carries a name, description, key, links and the open-ended Any/AnyAttr XML
    /// content, and copies each of them both ways between view and schema object.
    /// </summary>
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.privilege))]
	public class Privilege : ViewBase
	{
		/// <summary>
		/// base(client) runs before the body, so this.Client is already set when the Links
		/// converter lambda reads it; the nested LinkTag views share this view's client.
		/// </summary>
		public Privilege(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.privilege schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		/// <summary>
		/// Leaves every property null; the view can still be filled through its setters and turned
		/// into a schema object afterwards.
		/// </summary>
		public Privilege()
		{
		}
		
		/// <summary>
		/// The base call copies inherited state first. Strings and the Any/AnyAttr arrays are
		/// assigned by reference, so view and schema object share the same XML arrays. Links are
		/// rebuilt element by element as new LinkTag views.
		/// </summary>
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilege schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			this.Name = schemaObject.name;
			this.Description = schemaObject.description;
			this.Links = ConvertArray<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(schemaObject.links, new Converter<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(x => FromSchemaObject<LinkTag>(this.Client, x)));
			this.Any = schemaObject.Any;
			this.Key = schemaObject.key;
			this.AnyAttr = schemaObject.AnyAttr;
		}
		
		/// <summary>
		/// Mirrors PopulateFromSchemaObject field for field; a property added to the view must be
		/// added to both methods or it is lost on one side of the round trip.
		/// </summary>
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilege schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.name= this.Name;
			schemaObject.description= this.Description;
			// The method group binds to the base's generic ToSchemaObject<T> helper, not to the
			// parameterless override below.
			schemaObject.links= ConvertArray<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(this.Links, new Converter<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>));
			schemaObject.Any= this.Any;
			schemaObject.key= this.Key;
			schemaObject.AnyAttr= this.AnyAttr;
		}
		
		/// <summary>
		/// Every call creates a new privilege schema object, so later edits to scalar properties do
		/// not reach objects returned earlier. Edits to the shared Any/AnyAttr arrays still do.
		/// </summary>
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.privilege();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public string Name {get; set;}
		
			
		public string Description {get; set;}
		
			
		public LinkTag[] Links {get; set;}
		
			
		public XmlElement[] Any {get; set;}
		
			
		public string Key {get; set;}
		
			
		public XmlAttribute[] AnyAttr {get; set;}
	}
		
		
    /// <summary>
    /// Same shape and copying rules as Privilege, mapped to the privilegegroup schema type.
    /// </summary>
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.privilegegroup))]
	public class Privilegegroup : ViewBase
	{
		public Privilegegroup(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.privilegegroup schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public Privilegegroup()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegegroup schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			this.Name = schemaObject.name;
			this.Description = schemaObject.description;
			// As in Privilege, each link becomes a LinkTag view bound to this.Client, which the
			// base constructor has set.
			this.Links = ConvertArray<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(schemaObject.links, new Converter<EvteTo.VimAutomation.VROps.Schema.linkTag, LinkTag>(x => FromSchemaObject<LinkTag>(this.Client, x)));
			this.Any = schemaObject.Any;
			this.Key = schemaObject.key;
			this.AnyAttr = schemaObject.AnyAttr;
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegegroup schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.name= this.Name;
			schemaObject.description= this.Description;
			schemaObject.links= ConvertArray<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(this.Links, new Converter<LinkTag, EvteTo.VimAutomation.VROps.Schema.linkTag>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>));
			schemaObject.Any= this.Any;
			schemaObject.key= this.Key;
			schemaObject.AnyAttr= this.AnyAttr;
		}
		
		/// <summary>
		/// Returns a new privilegegroup schema object on each call; only the array references are
		/// shared with the view.
		/// </summary>
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.privilegegroup();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public string Name {get; set;}
		
			
		public string Description {get; set;}
		
			
		public LinkTag[] Links {get; set;}
		
			
		public XmlElement[] Any {get; set;}
		
			
		public string Key {get; set;}
		
			
		public XmlAttribute[] AnyAttr {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.privilegeGroups))]
	public class PrivilegeGroups : ViewBase
	{
		public PrivilegeGroups(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.privilegeGroups schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public PrivilegeGroups()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegeGroups schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// Each schema privilegegroup becomes a full Privilegegroup view built with this view's
			// client, so its own Links are converted too.
			this.Privilegegroup = ConvertArray<EvteTo.VimAutomation.VROps.Schema.privilegegroup, Privilegegroup>(schemaObject.privilegegroup, new Converter<EvteTo.VimAutomation.VROps.Schema.privilegegroup, Privilegegroup>(x => FromSchemaObject<Privilegegroup>(this.Client, x)));
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegeGroups schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Turns each Privilegegroup view back into its schema form, which in turn converts
			// that group's links.
			schemaObject.privilegegroup= ConvertArray<Privilegegroup, EvteTo.VimAutomation.VROps.Schema.privilegegroup>(this.Privilegegroup, new Converter<Privilegegroup, EvteTo.VimAutomation.VROps.Schema.privilegegroup>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.privilegegroup>));
		}
		
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.privilegeGroups();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public Privilegegroup[] Privilegegroup {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.privilegeKeys))]
	public class PrivilegeKeys : ViewBase
	{
		public PrivilegeKeys(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.privilegeKeys schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public PrivilegeKeys()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegeKeys schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// The key strings need no per-element conversion, so the array is shared by reference
			// rather than rebuilt.
			this.Privilegekey = schemaObject.privilegekey;
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.privilegeKeys schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Hands the same string array back, so changes to it after the call show in both
			// objects.
			schemaObject.privilegekey= this.Privilegekey;
		}
		
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.privilegeKeys();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public string[] Privilegekey {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.privileges))]
	public class Privileges : ViewBase
	{
		public Privileges(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.privileges schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public Privileges()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.privileges schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// Wraps every schema privilege in a Privilege view bound to the same client.
			this.Privilege = ConvertArray<EvteTo.VimAutomation.VROps.Schema.privilege, Privilege>(schemaObject.privilege, new Converter<EvteTo.VimAutomation.VROps.Schema.privilege, Privilege>(x => FromSchemaObject<Privilege>(this.Client, x)));
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.privileges schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Converts each Privilege view back to schema form; each element's Links are converted
			// along the way.
			schemaObject.privilege= ConvertArray<Privilege, EvteTo.VimAutomation.VROps.Schema.privilege>(this.Privilege, new Converter<Privilege, EvteTo.VimAutomation.VROps.Schema.privilege>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.privilege>));
		}
		
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.privileges();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public Privilege[] Privilege {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.propertyContent))]
	public class PropertyContent : ViewBase
	{
		public PropertyContent(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.propertyContent schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public PropertyContent()
		{
		}
		
		/// <summary>
		/// Timestamps, Data and Values are plain arrays assigned by reference; none of them is
		/// checked or converted here, and StatKey is copied as is.
		/// </summary>
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.propertyContent schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			this.Timestamps = schemaObject.timestamps;
			this.Data = schemaObject.data;
			this.Values = schemaObject.values;
			this.Any = schemaObject.Any;
			this.StatKey = schemaObject.statKey;
			this.AnyAttr = schemaObject.AnyAttr;
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.propertyContent schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Returns the same array instances the view holds, with no copying in either
			// direction.
			schemaObject.timestamps= this.Timestamps;
			schemaObject.data= this.Data;
			schemaObject.values= this.Values;
			schemaObject.Any= this.Any;
			schemaObject.statKey= this.StatKey;
			schemaObject.AnyAttr= this.AnyAttr;
		}
		
		protected override object ToSchemaObject()
		{
			// Returns a new propertyContent each call; only the arrays are shared with the view.
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.propertyContent();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public long[] Timestamps {get; set;}
		
			
		public double[] Data {get; set;}
		
			
		public string[] Values {get; set;}
		
			
		public XmlElement[] Any {get; set;}
		
			
		public string StatKey {get; set;}
		
			
		public XmlAttribute[] AnyAttr {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.propertyContents))]
	public class PropertyContents : ViewBase
	{
		public PropertyContents(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.propertyContents schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public PropertyContents()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.propertyContents schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// Each schema propertyContent becomes a PropertyContent view built with this view's
			// client.
			this.Propertycontent = ConvertArray<EvteTo.VimAutomation.VROps.Schema.propertyContent, PropertyContent>(schemaObject.propertycontent, new Converter<EvteTo.VimAutomation.VROps.Schema.propertyContent, PropertyContent>(x => FromSchemaObject<PropertyContent>(this.Client, x)));
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.propertyContents schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Converts each PropertyContent view back to schema form for the collection.
			schemaObject.propertycontent= ConvertArray<PropertyContent, EvteTo.VimAutomation.VROps.Schema.propertyContent>(this.Propertycontent, new Converter<PropertyContent, EvteTo.VimAutomation.VROps.Schema.propertyContent>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.propertyContent>));
		}
		
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.propertyContents();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public PropertyContent[] Propertycontent {get; set;}
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.recommendation))]
	public class Recommendation : ViewBase
	{
		public Recommendation(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.recommendation schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public Recommendation()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.recommendation schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			this.Id = schemaObject.id;
			this.Description = schemaObject.description;
			// Action is a single nested object, so it goes through FromSchemaObject directly
			// instead of ConvertArray, and the resulting view gets this view's client.
			this.Action = FromSchemaObject<RecommendedAction>(this.Client, schemaObject.action);
			this.Any = schemaObject.Any;
			this.AnyAttr = schemaObject.AnyAttr;
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.recommendation schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.id= this.Id;
			schemaObject.description= this.Description;
			// Converts the Action view back with the generic helper, matching the conversion in
			// PopulateFromSchemaObject.
			schemaObject.action= ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.recommendedAction>(this.Action);
			schemaObject.Any= this.Any;
			schemaObject.AnyAttr= this.AnyAttr;
		}
		
		protected override object ToSchemaObject()
		{
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.recommendation();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public string Id {get; set;}
		
			
		public string Description {get; set;}
		
			
		public RecommendedAction Action {get; set;}
		
			
		public XmlElement[] Any {get; set;}
		
			
		public XmlAttribute[] AnyAttr {get; set;}
		
		/// <summary>
		/// Id must be set before calling, because it fills the {id} template. For example, Id "r1"
		/// gives ./api/recommendations/r1, and force is passed to ConvertToString and added as the
		/// force query argument. DELETE sends no body and returns nothing.
		/// </summary>
		[EmitterInfo("Href", "/api/recommendations/{id}")]
	    [EmitterInfo("Operation", "Delete")]
	    public void DeleteRecommendation(bool? force = null)
	    {
	        var parameters = new Params();
	        AddQueryArgument(parameters, "force", ConvertToString(force));
			AddTemplateArgument(parameters, "id", this.Id);
	
			this.Exchange("./api/recommendations/{id}", HttpMethod.DELETE, null, parameters);
	    }
	
	    /// <summary>
	    ///  /api/recommendations/{id}      Delete     
	    /// </summary>
	    [EmitterInfo("Operation", "Delete")]
	    [EmitterInfo("Href", "/api/recommendations/{id}")]
	    public async Task DeleteRecommendationAsync(CancellationToken cancellationToken, bool? force = null)
	    {
	        // Builds the same force query argument and id template as the synchronous delete, then
	        // passes cancellationToken through to ExchangeAsync.
	        var parameters = new Params();
	        AddQueryArgument(parameters, "force", ConvertToString(force));
			AddTemplateArgument(parameters, "id", this.Id);
	
			await this.ExchangeAsync("./api/recommendations/{id}", HttpMethod.DELETE, null, parameters, cancellationToken);
	    }
	
		/// <summary>
		/// Same request as the token overload, but the call to ExchangeAsync passes no cancellation
		/// token.
		/// </summary>
		[EmitterInfo("Href", "/api/recommendations/{id}")]
		[EmitterInfo("Operation", "Delete")]
		public async Task DeleteRecommendationAsync(bool? force = null)
	    {
	        var parameters = new Params();
	        AddQueryArgument(parameters, "force", ConvertToString(force));
			AddTemplateArgument(parameters, "id", this.Id);
	
			await this.ExchangeAsync("./api/recommendations/{id}", HttpMethod.DELETE, null, parameters);
	    }
	
		[EmitterInfo("Operation", "Put")]
		[EmitterInfo("Href", "/api/recommendations")]        
		public Recommendation UpdateRecommendation()
	    {
	        var parameters = new Params();

			// The id is not in the path; the whole view, Id included, is serialized into the PUT
			// body. The response is read as a recommendation schema object and wrapped in a new
			// Recommendation view bound to the same client, so this instance is not updated;
			// callers should use the returned object. The Params is empty because this request has
			// no query or template arguments.
			return FromSchemaObject<Recommendation>(this.Client, ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.recommendation>("./api/recommendations", HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.recommendation>(this), parameters));
		}
	
	    /// <summary>
	    ///    /api/recommendations      Put
	    /// </summary>
	    [EmitterInfo("Href", "/api/recommendations")]
	    [EmitterInfo("Operation", "Put")]
	    public async Task<Recommendation> UpdateRecommendationAsync(CancellationToken cancellationToken)
	    {
	        var parameters = new Params();
	        // Same PUT as UpdateRecommendation; the body is built before the await, so changes
	        // made to this view while the request is in flight are not sent.
	        return FromSchemaObject<Recommendation>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.recommendation>("./api/recommendations", HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.recommendation>(this), parameters, cancellationToken));
	    }
	
	    /// <summary>
	    ///    /api/recommendations      Put
	    /// </summary>
	    [EmitterInfo("Href", "/api/recommendations")]
	    [EmitterInfo("Operation", "Put")]        
		public async Task<Recommendation> UpdateRecommendationAsync()
	    {
	        var parameters = new Params();
	        // Same request as the token overload, but the call to ExchangeForMessageAsync passes
	        // no cancellation token.
	        return FromSchemaObject<Recommendation>(this.Client, await this.ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.recommendation>("./api/recommendations", HttpMethod.PUT, ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.recommendation>(this), parameters));
	    }
	}
		
		
    [SchemaType(typeof(EvteTo.VimAutomation.VROps.Schema.recommendations))]
	public class Recommendations : ViewBase
	{
		public Recommendations(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.recommendations schemaObject) : base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}
		
		public Recommendations()
		{
		}
		
		protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.recommendations schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// Each schema recommendation becomes a Recommendation view bound to this client, so
			// items in the list can be deleted or updated directly.
			this.Recommendation = ConvertArray<EvteTo.VimAutomation.VROps.Schema.recommendation, Recommendation>(schemaObject.recommendation, new Converter<EvteTo.VimAutomation.VROps.Schema.recommendation, Recommendation>(x => FromSchemaObject<Recommendation>(this.Client, x)));
		}
		
		protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.recommendations schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// Converts each Recommendation view back to schema form, including its nested Action.
			schemaObject.recommendation= ConvertArray<Recommendation, EvteTo.VimAutomation.VROps.Schema.recommendation>(this.Recommendation, new Converter<Recommendation, EvteTo.VimAutomation.VROps.Schema.recommendation>(ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.recommendation>));
		}
		
		protected override object ToSchemaObject()
		{
			// Returns a new recommendations schema object on each call, filled from the current
			// view array.
			var schemaObject = new EvteTo.VimAutomation.VROps.Schema.recommendations();
			this.PopulateSchemaObject(schemaObject);
			return schemaObject;
		}
		
			
		public Recommendation[] Recommendation {get; set;}
	}
		
		
}
