/*
 * Wraps one notification (alert) plugin instance from the schema layer as a view that can also
 * issue REST calls about itself. The client constructor copies the schema object's fields into
 * properties through PopulateFromSchemaObject, while PopulateSchemaObject and ToSchemaObject copy
 * them back when the instance is sent as a request body. Each operation builds a Params set, fills
 * the {pluginId} and, where present, {enabled} template slots from its properties and arguments,
 * then calls the base Exchange helpers on a relative "./api/alertplugins" path. Every operation
 * comes in a blocking form, an async form taking a CancellationToken and an async form without
 * one, all sending the same request.
 */
#pragma warning disable 1591

namespace EvteTo.VimAutomation.VROps.Views
{
	using System;
	using System.Xml;
	using System.Threading.Tasks;
	using System.Threading;
	using EvteTo.VimAutomation.VROps.Schema;

	// NotificationPluginInstance
	[SchemaType(typeof(notificationPluginInstance))]
	public class NotificationPluginInstance : EvteTo.VimAutomation.VROps.Views.ViewBase
	{
		#region Constructors

		/// <summary>
		/// The client goes to the base constructor before the body runs, so the nested ConfigValues
		/// and Certificates views built during population are created with this view's Client.
		/// </summary>
		public NotificationPluginInstance(Spring.Rest.Client.IRestOperations client, notificationPluginInstance schemaObject) :
			base(client)
		{
			PopulateFromSchemaObject(schemaObject);
		}

		/// <summary>
		/// Leaves every property at its default: strings and arrays null, Enabled and
		/// EnabledSpecified false, Version 0.
		/// </summary>
		public NotificationPluginInstance() :
			base()
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// The base part is filled first, then each field of this type is copied. A null
		/// schemaObject throws at the latest on the first field read.
		/// </summary>
		protected void PopulateFromSchemaObject(notificationPluginInstance schemaObject)
		{
			base.PopulateFromSchemaObject(schemaObject);
			PluginTypeId = schemaObject.pluginTypeId;
			PluginId = schemaObject.pluginId;
			Name = schemaObject.name;
			Description = schemaObject.description;
			Enabled = schemaObject.enabled;
			// Enabled and EnabledSpecified are copied as a pair. Setting Enabled later does not
			// change EnabledSpecified, so callers who change one should check the other.
			EnabledSpecified = schemaObject.enabledSpecified;
			// Each schema element is turned into a view bound to the same Client, so nested
			// objects can make their own REST calls.
			ConfigValues = ViewBase.ConvertArray(schemaObject.configValues, (x) => ViewBase.FromSchemaObject<Namevalue>(Client, x));
			Certificates = ViewBase.ConvertArray(schemaObject.certificates, (x) => ViewBase.FromSchemaObject<Certificate>(Client, x));
			// Any and AnyAttr are array references, so the view and the schema object share the
			// same arrays after this assignment.
			Any = schemaObject.Any;
			Version = schemaObject.version;
			AnyAttr = schemaObject.AnyAttr;
		}

		/// <summary>
		/// Mirrors PopulateFromSchemaObject field for field. A new property has to be added to both
		/// methods, or it is lost in one direction of the round trip.
		/// </summary>
		protected void PopulateSchemaObject(notificationPluginInstance schemaObject)
		{
			base.PopulateSchemaObject(schemaObject);
			schemaObject.pluginTypeId = PluginTypeId;
			schemaObject.pluginId = PluginId;
			schemaObject.name = Name;
			schemaObject.description = Description;
			schemaObject.enabled = Enabled;
			schemaObject.enabledSpecified = EnabledSpecified;
			// Goes the other way from the views, using the generic ToSchemaObject as a method
			// group for each element.
			schemaObject.configValues = ViewBase.ConvertArray(ConfigValues, ViewBase.ToSchemaObject<namevalue>);
			schemaObject.certificates = ViewBase.ConvertArray(Certificates, ViewBase.ToSchemaObject<certificate>);
			schemaObject.Any = Any;
			schemaObject.version = Version;
			schemaObject.AnyAttr = AnyAttr;
		}

		/// <summary>
		/// Builds a new schema object on every call, so property changes made after a request is
		/// sent do not reach an object already serialized.
		/// </summary>
		protected override object ToSchemaObject()
		{
			var schemaObject = new notificationPluginInstance();
			PopulateSchemaObject(schemaObject);
			return schemaObject;
		}

		#endregion Methods

		#region Properties

		public string PluginTypeId { get; set; }

		public string PluginId { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public bool Enabled { get; set; }

		public bool EnabledSpecified { get; set; }

		public Namevalue[] ConfigValues { get; set; }

		public Certificate[] Certificates { get; set; }

		public XmlElement[] Any { get; set; }

		public long Version { get; set; }

		public XmlAttribute[] AnyAttr { get; set; }

		#endregion Properties

		#region Operations

		[EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
		[EmitterInfo("Operation", "Delete")]
		public void DeleteAlertPlugin()
		{
			// The DELETE has no body; the plugin is identified only by PluginId in the path.
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			Exchange("./api/alertplugins/{pluginId}", Spring.Http.HttpMethod.DELETE, null, parameters);
		}

		/// <summary>
		/// Same request as DeleteAlertPlugin, with a token the caller can use to cancel the
		/// exchange.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
		[EmitterInfo("Operation", "Delete")]
		public async System.Threading.Tasks.Task DeleteAlertPluginAsync(CancellationToken cancellationToken)
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			await ExchangeAsync("./api/alertplugins/{pluginId}", Spring.Http.HttpMethod.DELETE, null, parameters, cancellationToken);
		}

		[EmitterInfo("Href", "/api/alertplugins/{pluginId}")]
		[EmitterInfo("Operation", "Delete")]
		public async System.Threading.Tasks.Task DeleteAlertPluginAsync()
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			await ExchangeAsync("./api/alertplugins/{pluginId}", Spring.Http.HttpMethod.DELETE, null, parameters);
		}

		/// <summary>
		/// The PUT goes to the collection path with no {pluginId} slot, so the plugin is identified
		/// by PluginId inside the serialized body. The server's reply is wrapped in a new view;
		/// this instance's properties are not updated, so callers should use the returned object.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins")]
		[EmitterInfo("Operation", "Put")]
		public NotificationPluginInstance UpdateAlertPlugin()
		{
			var parameters = new Params();
			var schemaObject1 = ExchangeForMessage<notificationPluginInstance>("./api/alertplugins", Spring.Http.HttpMethod.PUT, ToSchemaObject<notificationPluginInstance>(this), parameters);
			var result = ViewBase.FromSchemaObject<NotificationPluginInstance>(Client, schemaObject1);
			return result;
		}

		/// <summary>
		/// Same request as UpdateAlertPlugin, with a cancellation token.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins")]
		[EmitterInfo("Operation", "Put")]
		public async System.Threading.Tasks.Task<NotificationPluginInstance> UpdateAlertPluginAsync(CancellationToken cancellationToken)
		{
			var parameters = new Params();
			var schemaObject1 = await ExchangeForMessageAsync<notificationPluginInstance>("./api/alertplugins", Spring.Http.HttpMethod.PUT, ToSchemaObject<notificationPluginInstance>(this), parameters, cancellationToken);
			var result = ViewBase.FromSchemaObject<NotificationPluginInstance>(Client, schemaObject1);
			return result;
		}

		[EmitterInfo("Href", "/api/alertplugins")]
		[EmitterInfo("Operation", "Put")]
		public async System.Threading.Tasks.Task<NotificationPluginInstance> UpdateAlertPluginAsync()
		{
			var parameters = new Params();
			var schemaObject1 = await ExchangeForMessageAsync<notificationPluginInstance>("./api/alertplugins", Spring.Http.HttpMethod.PUT, ToSchemaObject<notificationPluginInstance>(this), parameters);
			var result = ViewBase.FromSchemaObject<NotificationPluginInstance>(Client, schemaObject1);
			return result;
		}

		/// <summary>
		/// The state travels in the path, not in a body. The enabled argument is passed through
		/// ConvertToString into the {enabled} slot. This call does not change this instance's
		/// Enabled or EnabledSpecified properties.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/enable/{enabled}")]
		[EmitterInfo("Operation", "Put")]
		public void ModifyAlertPluginState(bool enabled)
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			AddTemplateArgument(parameters, "enabled", ViewBase.ConvertToString(enabled));
			Exchange("./api/alertplugins/{pluginId}/enable/{enabled}", Spring.Http.HttpMethod.PUT, null, parameters);
		}

		/// <summary>
		/// Here the token comes before enabled, unlike the usual .NET order, so positional callers
		/// have to pass the arguments in this order.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/enable/{enabled}")]
		[EmitterInfo("Operation", "Put")]
		public async System.Threading.Tasks.Task ModifyAlertPluginStateAsync(CancellationToken cancellationToken, bool enabled)
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			AddTemplateArgument(parameters, "enabled", ViewBase.ConvertToString(enabled));
			await ExchangeAsync("./api/alertplugins/{pluginId}/enable/{enabled}", Spring.Http.HttpMethod.PUT, null, parameters, cancellationToken);
		}

		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/enable/{enabled}")]
		[EmitterInfo("Operation", "Put")]
		public async System.Threading.Tasks.Task ModifyAlertPluginStateAsync(bool enabled)
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			AddTemplateArgument(parameters, "enabled", ViewBase.ConvertToString(enabled));
			await ExchangeAsync("./api/alertplugins/{pluginId}/enable/{enabled}", Spring.Http.HttpMethod.PUT, null, parameters);
		}

		/// <summary>
		/// Sends a GET for PluginId's rules and wraps the reply in a NotificationRules view that
		/// shares this view's Client.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/rules")]
		[EmitterInfo("Operation", "Get")]
		public NotificationRules GetRulesOfPlugin()
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			var schemaObject1 = ExchangeForMessage<notificationRules>("./api/alertplugins/{pluginId}/rules", Spring.Http.HttpMethod.GET, null, parameters);
			var result = ViewBase.FromSchemaObject<NotificationRules>(Client, schemaObject1);
			return result;
		}

		/// <summary>
		/// Same GET as GetRulesOfPlugin, with a token the caller can use to cancel it.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/rules")]
		[EmitterInfo("Operation", "Get")]
		public async System.Threading.Tasks.Task<NotificationRules> GetRulesOfPluginAsync(CancellationToken cancellationToken)
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			var schemaObject1 = await ExchangeForMessageAsync<notificationRules>("./api/alertplugins/{pluginId}/rules", Spring.Http.HttpMethod.GET, null, parameters, cancellationToken);
			var result = ViewBase.FromSchemaObject<NotificationRules>(Client, schemaObject1);
			return result;
		}

		/// <summary>
		/// Async form without a token; the exchange runs until it completes or fails.
		/// </summary>
		[EmitterInfo("Href", "/api/alertplugins/{pluginId}/rules")]
		[EmitterInfo("Operation", "Get")]
		public async System.Threading.Tasks.Task<NotificationRules> GetRulesOfPluginAsync()
		{
			var parameters = new Params();
			AddTemplateArgument(parameters, "pluginId", PluginId);
			var schemaObject1 = await ExchangeForMessageAsync<notificationRules>("./api/alertplugins/{pluginId}/rules", Spring.Http.HttpMethod.GET, null, parameters);
			var result = ViewBase.FromSchemaObject<NotificationRules>(Client, schemaObject1);
			return result;
		}

		#endregion Operations
	}
}
#pragma warning restore 1591
