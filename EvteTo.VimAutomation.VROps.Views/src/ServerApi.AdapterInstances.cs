#pragma warning disable 1591

namespace EvteTo.VimAutomation.VROps.Views
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Threading;
    using System.Threading.Tasks;
    using Spring.Http;
    using Spring.Http.Client;
    using Spring.Http.Converters;
    using Spring.Http.Converters.Xml;
    using Spring.Rest.Client;
    
    using EvteTo.VimAutomation.VROps.Views;
    
    
    /// <content>
    /// View class for source type Server API
    /// Partial portion of the <see cref="ServerApi" /> class that contains all the
    /// view methods that correspond to individual endpoints in the source
    /// </content>
    public partial class ServerApi : ViewBase
    {
        
        /// <summary>
        /// Adds a new rule
        /// </summary>
        /// <remarks>
        /// NotificationRule. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="input">
        /// A <see cref="NotificationRule" /> object that specifies the value of ElementName
        /// </param>
        public async Task<NotificationRule> AddNewRuleAsync(NotificationRule input)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            #endregion

            #region Fill the Return Value from the RestTemplate

            // The rule is converted to its schema form for the body, and the server's reply, not
            // the input object, is what gets returned, so values the server assigns appear only in
            // the result.
            EvteTo.VimAutomation.VROps.Schema.notificationRule _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationRule>(
                        "./api/notifications/rules",
                        HttpMethod.POST,
                        ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.notificationRule>(input),
                        _params);
            // The result is built from the reply and bound to Client, so the returned rule is a
            // new object and not the one passed in.
            return FromSchemaObject<NotificationRule>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Returns a list of notification plug-in types; and their associated
        /// ids, name, and the per type criteria descriptors
        /// </summary>
        /// <remarks>
        /// NotificationPluginTypes. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        public async Task<NotificationPluginTypes> GetNotificationPluginTypesAsync()
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            #endregion

            #region Fill the Return Value from the RestTemplate

            // A GET with no body; the null third argument means nothing is serialized for the
            // request.
            EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes>(
                        "./api/alertplugins/types",
                        HttpMethod.GET,
                        null,
                        _params);
            return FromSchemaObject<NotificationPluginTypes>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Returns a list of notification plug-in types; and their associated
        /// ids, name, and the per type criteria descriptors
        /// </summary>
        /// <remarks>
        /// NotificationPluginTypes. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        public async Task<NotificationPluginTypes> GetNotificationPluginTypesAsync(CancellationToken cancellationToken)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            #endregion

            #region Fill the Return Value from the RestTemplate

            // Same request as the overload without a token; the token is passed on so the caller
            // can cancel the exchange while it is in flight.
            EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginTypes>(
                        "./api/alertplugins/types",
                        HttpMethod.GET,
                        null,
                        _params,
                        cancellationToken);
            return FromSchemaObject<NotificationPluginTypes>(Client, _retobj);
            #endregion
        }

        /// <summary>
        /// Returns a list of the ids, name, and the criteria descriptor for the
        /// associated notification plug-in type
        /// </summary>
        /// <remarks>
        /// NotificationPluginType. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="pluginTypeId">
        /// A value of type string that specifies the value of ElementName
        /// </param>
        public async Task<NotificationPluginType> GetNotificationPluginTypeByPluginTypeIdAsync(System.String pluginTypeId)
        {
            // An empty id would still satisfy the null check in a looser test and produce
            // "./api/alertplugins/types/", which addresses the list endpoint instead of a single
            // type; rejecting both null and empty here keeps the call from silently returning the
            // wrong shape.
            if (string.IsNullOrEmpty(pluginTypeId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "pluginTypeId");
            }

            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            // The name "pluginTypeId" must match the placeholder in the URI template below
            // exactly; if either is renamed alone, the placeholder is left unfilled and the
            // request goes to the wrong path.
            AddTemplateArgument(_params, "pluginTypeId", pluginTypeId);
            #endregion

            #region Fill the Return Value from the RestTemplate

            // The path is only complete once the template argument above has been added to
            // _params; the order of those two steps matters.
            EvteTo.VimAutomation.VROps.Schema.notificationPluginType _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginType>(
                        "./api/alertplugins/types/{pluginTypeId}",
                        HttpMethod.GET,
                        null,
                        _params);
            return FromSchemaObject<NotificationPluginType>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Returns a list of the ids, name, and the criteria descriptor for the
        /// associated notification plug-in type
        /// </summary>
        /// <remarks>
        /// NotificationPluginType. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="pluginTypeId">
        /// A value of type string that specifies the value of ElementName
        /// </param>
        public async Task<NotificationPluginType> GetNotificationPluginTypeByPluginTypeIdAsync(System.String pluginTypeId, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(pluginTypeId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "pluginTypeId");
            }

            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            // Must stay in step with the "{pluginTypeId}" placeholder in the template, as in the
            // overload without a token.
            AddTemplateArgument(_params, "pluginTypeId", pluginTypeId);
            #endregion

            #region Fill the Return Value from the RestTemplate

            // The token lets the caller abandon the lookup; the path still depends on the template
            // argument set above.
            EvteTo.VimAutomation.VROps.Schema.notificationPluginType _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.notificationPluginType>(
                        "./api/alertplugins/types/{pluginTypeId}",
                        HttpMethod.GET,
                        null,
                        _params,
                        cancellationToken);
            return FromSchemaObject<NotificationPluginType>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Collects data from an Adapter instance. The general use case is that an
        /// integration will create the Adapter instance as a temporary object
        /// with a call to create adapter. Then this operation will be used to
        /// collect data on that temporary Adapter instance in a synchronous
        /// way. Once collection has complete our system will invoke operation op
        /// delete adapter to remove it. If your workflow is instead to collect on
        /// the fly like most of our built in Adapters with their scheduled
        /// collects, it is recommended that you instead use the operation to
        /// start a synchronous collection. As a third option, there is an overload
        /// of collect data that takes in config values so that users can
        /// issue a collect wit hout having to call create or delete. This option
        /// is for the users who wish to make direct use of the config system and
        /// so will be creating and deleting their own adapters.
        /// </summary>
        /// <param name="input">
        /// A <see cref="Createadapterinstance" /> object that specifies the value of input
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> controlling the request lifetime.</param>
        public async Task<AdapterInstanceInfoDto> CollectDataAsync(Createadapterinstance input, CancellationToken cancellationToken)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            #endregion

            #region Fill the Return Value from the RestTemplate

            // This posts to the same "./api/adapters" path that GetAllInstancesAsync reads with
            // GET, so the HTTP method alone decides whether an instance is created or listed. The
            // input is converted to the schema type createadapterinstance before sending, while
            // the reply is read as adapterInstanceInfoDto, a different schema type.
            EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(
                        "./api/adapters",
                        HttpMethod.POST,
                        ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.createadapterinstance>(input),
                        _params,
                        cancellationToken);
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, _retobj);
            #endregion
        }

        /// <summary>
        /// Collects data from an Adapter instance. The general use case is that an
        /// integration will create the Adapter instance as a temporary object
        /// with a call to create adapter. Then this operation will be used to
        /// collect data on that temporary Adapter instance in a synchronous
        /// way. Once collection has complete our system will invoke operation op
        /// delete adapter to remove it. If your workflow is instead to collect on
        /// the fly like most of our built in Adapters with their scheduled
        /// collects, it is recommended that you instead use the operation to
        /// start a synchronous collection. As a third option, there is an overload
        /// of collect data that takes in config values so that users can
        /// issue a collect wit hout having to call create or delete. This option
        /// is for the users who wish to make direct use of the config system and
        /// so will be creating and deleting their own adapters.
        /// </summary>
        /// <param name="input">
        /// A <see cref="Createadapterinstance" /> object that specifies the value of input
        /// </param>
        public async Task<AdapterInstanceInfoDto> CollectDataAsync(Createadapterinstance input)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            #endregion

            #region Fill the Return Value from the RestTemplate

            // Same POST as the overload with a token; the request body and the reply use different
            // schema types, createadapterinstance going out and adapterInstanceInfoDto coming
            // back.
            EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(
                        "./api/adapters",
                        HttpMethod.POST,
                        ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.createadapterinstance>(input),
                        _params);
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Gets all adapter instances of an adapter kind
        /// </summary>
        /// <remarks>
        /// AdapterInstancesInfoDto. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="adapterKindKey">
        /// A value of type string that specifies the value of AdapterKindKey
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> controlling the request lifetime.</param>
        public async Task<AdapterInstancesInfoDto> GetAllInstancesAsync(System.String adapterKindKey, CancellationToken cancellationToken)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            // Unlike the id lookups, adapterKindKey is not checked for null or empty before it is
            // added as a query argument, so how a missing key is sent and answered depends on
            // AddQueryArgument and the server rather than on this method.
            AddQueryArgument(_params, "adapterKindKey", adapterKindKey);
            #endregion

            #region Fill the Return Value from the RestTemplate

            // GET on the collection path with the kind key as a query filter; no body is sent.
            EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto>(
                        "./api/adapters",
                        HttpMethod.GET,
                        null,
                        _params,
                        cancellationToken);
            return FromSchemaObject<AdapterInstancesInfoDto>(Client, _retobj);
            #endregion
        }

        /// <summary>
        /// Gets all adapter instances of an adapter kind
        /// </summary>
        /// <remarks>
        /// AdapterInstancesInfoDto. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="adapterKindKey">
        /// A value of type string that specifies the value of AdapterKindKey
        /// </param>
        public async Task<AdapterInstancesInfoDto> GetAllInstancesAsync(System.String adapterKindKey)
        {
            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            // Same query argument as the overload that takes a token; the two methods must keep
            // the same argument name, since "adapterKindKey" is the key the server filters on in
            // "./api/adapters".
            AddQueryArgument(_params, "adapterKindKey", adapterKindKey);
            #endregion

            #region Fill the Return Value from the RestTemplate

            // Same GET as the overload with a token, just without a way to cancel it.
            EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstancesInfoDto>(
                        "./api/adapters",
                        HttpMethod.GET,
                        null,
                        _params);
            return FromSchemaObject<AdapterInstancesInfoDto>(Client, _retobj);
            #endregion
        }
        
        /// <summary>
        /// Gets an existing adapter instance
        /// </summary>
        /// <remarks>
        /// AdapterInstanceInfoDto. Please see the ESP API Programmer's Guide for further documentation and examples.
        /// </remarks>
        /// <param name="adapterId">
        /// A value of type string that specifies the value of ElementName
        /// </param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> controlling the request lifetime.</param>
        public async Task<AdapterInstanceInfoDto> GetInstanceAsync(System.String adapterId, CancellationToken cancellationToken)
        {
            // Both null and empty are rejected before any request is built, because an empty
            // adapterId would turn "./api/adapters/{adapterId}" into "./api/adapters/", the
            // collection endpoint that returns a list rather than one instance.
            if (string.IsNullOrEmpty(adapterId)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "adapterId");
            }

            // Htpp Params
            Params _params = new Params();
            #region Set General Header Values
            // The name "adapterId" is what fills "{adapterId}" in the template; renaming one side
            // without the other breaks the path.
            AddTemplateArgument(_params, "adapterId", adapterId);
            #endregion

            #region Fill the Return Value from the RestTemplate

            // The token is passed through so the lookup can be cancelled while it is in flight.
            EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto _retobj = await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.adapterInstanceInfoDto>(
                        "./api/adapters/{adapterId}",
                        HttpMethod.GET,
                        null,
                        _params,
                        cancellationToken);
            // The returned instance info is bound to Client, in the same way as the results of the
            // other calls.
            return FromSchemaObject<AdapterInstanceInfoDto>(Client, _retobj);
            #endregion
        }
    }
}
