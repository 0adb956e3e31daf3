/*
 * Wraps the alert definition schema objects of a REST client in view classes, and copies their
 * fields both ways. AlertDefinitions holds paging info, links and an array of AlertDefinition.
 * Each AlertDefinition holds AlertDefinitionState items, and each state carries a symptom set, an
 * impact and recommendation priority entries. The constructors that take a client fill the view
 * through PopulateFromSchemaObject, and nested objects are converted with that view's Client.
 * ToSchemaObject works the other way and builds a fresh schema object through
 * PopulateSchemaObject. AlertDefinition is the only class here that makes HTTP calls: it deletes
 * by Id and updates with PUT.
 */
using Spring.Rest.Client;
using Spring.Http;
using EvteTo.VimAutomation.VROps.Schema;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
namespace EvteTo.VimAutomation.VROps.Views
{
    #region Views
    
	/// <summary>
	/// One alert definition. The delete calls send only Id, while the update calls send every
	/// property converted back to an alertDefinition.
	/// </summary>
	[SchemaType(typeof(alertDefinition))]
	public class AlertDefinition : ViewBase
	{
    	/// <summary>
    	/// The client goes to the base before PopulateFromSchemaObject runs, because that method
    	/// reads Client to convert the nested states.
    	/// </summary>
    	public AlertDefinition(IRestOperations client, alertDefinition schemaObject)
    		: base(client)
    	{
    		PopulateFromSchemaObject(schemaObject);
    	}
    	
    	/// <summary>
    	/// Leaves every property at its default value: null strings and arrays, and zero for the
    	/// cycle counts, type and subtype.
    	/// </summary>
    	public AlertDefinition()
    	{
    	}
    			
		/// <summary>
		/// Copies the base fields first and then the scalar fields one to one. States are converted
		/// one element at a time through ConvertArray, so each state view is built with this view's
		/// Client.
		/// </summary>
		protected void PopulateFromSchemaObject(alertDefinition schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			Id = schemaObject.id;
			Name = schemaObject.name;
			Description = schemaObject.description;
			AdapterKindKey = schemaObject.adapterKindKey;
			ResourceKindKey = schemaObject.resourceKindKey;
			WaitCycles = schemaObject.waitCycles;
			CancelCycles = schemaObject.cancelCycles;
			Type = schemaObject.type;
			SubType = schemaObject.subType;
			States = ConvertArray(schemaObject.states, x => FromSchemaObject<AlertDefinitionState>(Client, x));
			Any = schemaObject.Any;
			AnyAttr = schemaObject.AnyAttr;
		}
		
		/// <summary>
		/// Mirrors PopulateFromSchemaObject. Both field lists must stay in step, or a read followed
		/// by an update silently drops a field.
		/// </summary>
		protected void PopulateSchemaObject(alertDefinition schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.id = Id;
			schemaObject.name = Name;
			schemaObject.description = Description;
			schemaObject.adapterKindKey = AdapterKindKey;
			schemaObject.resourceKindKey = ResourceKindKey;
			schemaObject.waitCycles = WaitCycles;
			schemaObject.cancelCycles = CancelCycles;
			schemaObject.type = Type;
			schemaObject.subType = SubType;
			// Each state view is converted back with ToSchemaObject<alertDefinitionState>, passed
			// as a method group.
			schemaObject.states = ConvertArray(States, ToSchemaObject<alertDefinitionState>);
			schemaObject.Any = Any;
			schemaObject.AnyAttr = AnyAttr;
		}

        /// <summary>
        /// Builds a new schema object on every call, so later changes to this view do not alter an
        /// object that has already been sent.
        /// </summary>
        protected override object ToSchemaObject()
        {
        	alertDefinition schemaObject = new alertDefinition();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
        }
    
		public string Id
		{
			get;
			set;
		}
		public string Name
		{
			get;
			set;
		}
		public string Description
		{
			get;
			set;
		}
		public string AdapterKindKey
		{
			get;
			set;
		}
		public string ResourceKindKey
		{
			get;
			set;
		}
		public int WaitCycles
		{
			get;
			set;
		}
		public int CancelCycles
		{
			get;
			set;
		}
		public int Type
		{
			get;
			set;
		}
		public int SubType
		{
			get;
			set;
		}
		public AlertDefinitionState[] States
		{
			get;
			set;
		}
		/// <summary>
		/// Any and AnyAttr carry XML elements and attributes that the schema does not name. They
		/// are passed through unchanged in both directions, so they survive a read and update round
		/// trip.
		/// </summary>
		public XmlElement[] Any
		{
			get;
			set;
		}
		public XmlAttribute[] AnyAttr
		{
			get;
			set;
		}
    				    	
		/// <summary>
		/// Adds Id to Params as the template argument "id", which fills the path template. For
		/// example, an Id of "abc" gives ./api/alertdefinitions/abc. No body is sent.
		/// </summary>
		[EmitterInfo("Href", "/api/alertdefinitions/{id}")]
		[EmitterInfo("Operation", "Delete")]
		public void DeleteAlertDefinition()
		{
					Params parameters = new Params();			
			AddTemplateArgument(parameters, "id", Id);
			Exchange("./api/alertdefinitions/{id}", HttpMethod.DELETE, null, parameters);
		}
			
		/// <summary>
		/// Does the same as DeleteAlertDefinition, but passes the cancellation token to
		/// ExchangeAsync.
		/// </summary>
		[EmitterInfo("Href", "/api/alertdefinitions/{id}")]
		[EmitterInfo("Operation", "Delete")]
		public async Task DeleteAlertDefinitionAsync(CancellationToken cancellationToken)
		{
			Params parameters = new Params();			
			AddTemplateArgument(parameters, "id", Id);
			await ExchangeAsync("./api/alertdefinitions/{id}", HttpMethod.DELETE, null, parameters, cancellationToken);
		}
		/// <summary>
		/// An overload with no token. It calls the ExchangeAsync overload that takes no
		/// cancellation argument.
		/// </summary>
		[EmitterInfo("Href", "/api/alertdefinitions/{id}")]
		[EmitterInfo("Operation", "Delete")]
        public async Task DeleteAlertDefinitionAsync()
        {
			Params parameters = new Params();			
			AddTemplateArgument(parameters, "id", Id);
			await ExchangeAsync("./api/alertdefinitions/{id}", HttpMethod.DELETE, null, parameters);
        }
		/// <summary>
		/// Sends PUT to the collection path, which has no template, so the parameters stay empty
		/// and Id reaches the server only inside the body. The reply becomes a new AlertDefinition,
		/// and this instance is not changed.
		/// </summary>
		[EmitterInfo("Href", "/api/alertdefinitions")]
		[EmitterInfo("Operation", "Put")]
		public AlertDefinition UpdateAlertDefinition()
		{
					Params parameters = new Params();			
					return FromSchemaObject<AlertDefinition>(Client, ExchangeForMessage<alertDefinition>("./api/alertdefinitions", HttpMethod.PUT, ToSchemaObject<alertDefinition>(this), parameters));
		}
			
		[EmitterInfo("Href", "/api/alertdefinitions")]
		[EmitterInfo("Operation", "Put")]
		public async Task<AlertDefinition> UpdateAlertDefinitionAsync(CancellationToken cancellationToken)
		{
			Params parameters = new Params();			
			// Client is read into a local before the await, and that same client builds the
			// returned view.
			var client = Client;
			var message = await ExchangeForMessageAsync<alertDefinition>("./api/alertdefinitions", HttpMethod.PUT, ToSchemaObject<alertDefinition>(this), parameters, cancellationToken);
			return FromSchemaObject<AlertDefinition>(client, message);
		}
		[EmitterInfo("Href", "/api/alertdefinitions")]
		[EmitterInfo("Operation", "Put")]
        public async Task<AlertDefinition> UpdateAlertDefinitionAsync()
        {
			Params parameters = new Params();			
			var client = Client;
			// Does the same as the version with a token, but calls the ExchangeForMessageAsync
			// overload that takes no cancellation argument.
			var message = await ExchangeForMessageAsync<alertDefinition>("./api/alertdefinitions", HttpMethod.PUT, ToSchemaObject<alertDefinition>(this), parameters);
			return FromSchemaObject<AlertDefinition>(client, message);
        }
	}
	/// <summary>
	/// The impact of one state. It holds an impact type string, a detail string and pass-through
	/// XML.
	/// </summary>
	[SchemaType(typeof(alertDefinitionImpact))]
	public class AlertDefinitionImpact : ViewBase
	{
    	public AlertDefinitionImpact(IRestOperations client, alertDefinitionImpact schemaObject)
    		: base(client)
    	{
    		PopulateFromSchemaObject(schemaObject);
    	}
    	
    	public AlertDefinitionImpact()
    	{
    	}
    			
		/// <summary>
		/// Copies only flat fields, so unlike the other views it needs no Client for nested
		/// conversion.
		/// </summary>
		protected void PopulateFromSchemaObject(alertDefinitionImpact schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			ImpactType = schemaObject.impactType;
			Detail = schemaObject.detail;
			Any = schemaObject.Any;
			AnyAttr = schemaObject.AnyAttr;
		}
		
		protected void PopulateSchemaObject(alertDefinitionImpact schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.impactType = ImpactType;
			schemaObject.detail = Detail;
			schemaObject.Any = Any;
			schemaObject.AnyAttr = AnyAttr;
		}

        protected override object ToSchemaObject()
        {
        	alertDefinitionImpact schemaObject = new alertDefinitionImpact();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
        }
    
		public string ImpactType
		{
			get;
			set;
		}
		public string Detail
		{
			get;
			set;
		}
		public XmlElement[] Any
		{
			get;
			set;
		}
		public XmlAttribute[] AnyAttr
		{
			get;
			set;
		}
    				    				
	}
	/// <summary>
	/// One page of alert definitions as returned by the server, with its paging info and links.
	/// </summary>
	[SchemaType(typeof(alertDefinitions))]
	public class AlertDefinitions : ViewBase
	{
    	public AlertDefinitions(IRestOperations client, alertDefinitions schemaObject)
    		: base(client)
    	{
    		PopulateFromSchemaObject(schemaObject);
    	}
    	
    	public AlertDefinitions()
    	{
    	}
    			
		protected void PopulateFromSchemaObject(alertDefinitions schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// PageInfo, each link and each definition are built with this view's Client, so
			// definitions taken from the page can call DeleteAlertDefinition or
			// UpdateAlertDefinition themselves.
			PageInfo = FromSchemaObject<PageInfo>(Client, schemaObject.pageInfo);
			Links = ConvertArray(schemaObject.links, x => FromSchemaObject<LinkTag>(Client, x));
			Alertdefinition = ConvertArray(schemaObject.alertdefinition, x => FromSchemaObject<AlertDefinition>(Client, x));
		}
		
		protected void PopulateSchemaObject(alertDefinitions schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			// The reverse of the read. Each nested view goes back through ToSchemaObject with the
			// schema type it maps to.
			schemaObject.pageInfo = ToSchemaObject<pageInfo>(PageInfo);
			schemaObject.links = ConvertArray(Links, ToSchemaObject<linkTag>);
			schemaObject.alertdefinition = ConvertArray(Alertdefinition, ToSchemaObject<alertDefinition>);
		}

        protected override object ToSchemaObject()
        {
        	alertDefinitions schemaObject = new alertDefinitions();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
        }
    
		public PageInfo PageInfo
		{
			get;
			set;
		}
		public LinkTag[] Links
		{
			get;
			set;
		}
		public AlertDefinition[] Alertdefinition
		{
			get;
			set;
		}
    				    				
	}
	/// <summary>
	/// One state of an alert definition, holding its symptom set, impact, severity and
	/// recommendation priority entries.
	/// </summary>
	[SchemaType(typeof(alertDefinitionState))]
	public class AlertDefinitionState : ViewBase
	{
    	public AlertDefinitionState(IRestOperations client, alertDefinitionState schemaObject)
    		: base(client)
    	{
    		PopulateFromSchemaObject(schemaObject);
    	}
    	
    	public AlertDefinitionState()
    	{
    	}
    			
		protected void PopulateFromSchemaObject(alertDefinitionState schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			// The schema field Item is read as a BaseSymptomSet view and written back as a
			// baseSymptomSet.
			Item = FromSchemaObject<BaseSymptomSet>(Client, schemaObject.Item);
			Impact = FromSchemaObject<AlertDefinitionImpact>(Client, schemaObject.impact);
			RecommendationPriorityMap = ConvertArray(schemaObject.recommendationPriorityMap, x => FromSchemaObject<AlertDefinitionStateEntry>(Client, x));
			Any = schemaObject.Any;
			// Severity is kept as a string, exactly as the schema object holds it.
			Severity = schemaObject.severity;
			AnyAttr = schemaObject.AnyAttr;
		}
		
		protected void PopulateSchemaObject(alertDefinitionState schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.Item = ToSchemaObject<baseSymptomSet>(Item);
			schemaObject.impact = ToSchemaObject<alertDefinitionImpact>(Impact);
			schemaObject.recommendationPriorityMap = ConvertArray(RecommendationPriorityMap, ToSchemaObject<alertDefinitionStateEntry>);
			schemaObject.Any = Any;
			schemaObject.severity = Severity;
			schemaObject.AnyAttr = AnyAttr;
		}

        protected override object ToSchemaObject()
        {
        	alertDefinitionState schemaObject = new alertDefinitionState();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
        }
    
		public BaseSymptomSet Item
		{
			get;
			set;
		}
		public AlertDefinitionImpact Impact
		{
			get;
			set;
		}
		public AlertDefinitionStateEntry[] RecommendationPriorityMap
		{
			get;
			set;
		}
		public XmlElement[] Any
		{
			get;
			set;
		}
		public string Severity
		{
			get;
			set;
		}
		public XmlAttribute[] AnyAttr
		{
			get;
			set;
		}
    				    				
	}
	/// <summary>
	/// One key and integer value pair in a state's recommendation priority map.
	/// </summary>
	[SchemaType(typeof(alertDefinitionStateEntry))]
	public class AlertDefinitionStateEntry : ViewBase
	{
    	public AlertDefinitionStateEntry(IRestOperations client, alertDefinitionStateEntry schemaObject)
    		: base(client)
    	{
    		PopulateFromSchemaObject(schemaObject);
    	}
    	
    	public AlertDefinitionStateEntry()
    	{
    	}
    			
		protected void PopulateFromSchemaObject(alertDefinitionStateEntry schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			Key = schemaObject.key;
			Value = schemaObject.value;
			// ValueSpecified is copied together with Value. Under the XmlSerializer convention for
			// a field named valueSpecified, it decides whether value is written at all.
			ValueSpecified = schemaObject.valueSpecified;
		}
		
		protected void PopulateSchemaObject(alertDefinitionStateEntry schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.key = Key;
			schemaObject.value = Value;
			// If ValueSpecified is false, a Value set on this view is left out when the schema
			// object is serialized.
			schemaObject.valueSpecified = ValueSpecified;
		}

        protected override object ToSchemaObject()
        {
        	alertDefinitionStateEntry schemaObject = new alertDefinitionStateEntry();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
        }
    
		public string Key
		{
			get;
			set;
		}
		public int Value
		{
			get;
			set;
		}
		/// <summary>
		/// Set this to true together with Value. Otherwise a newly built entry, whose flag defaults
		/// to false, may have its value left out.
		/// </summary>
		public bool ValueSpecified
		{
			get;
			set;
		}
	}
    #endregion    
}
