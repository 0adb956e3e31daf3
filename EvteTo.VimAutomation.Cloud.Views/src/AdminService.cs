/*
 * Represents an administration extension service as an editable view over its schema object, and
 * calls the cloud REST API for it. Data arrives through the schema-object constructor or through
 * UpdateViewData, and both end in PopulateFromSchemaObject filling the private fields.
 * GetSchemaObject turns the current property values back into a schema object, and
 * UpdateServerData sends that object with a PUT. The Create methods POST a child object to a path
 * under this service and wrap the reply in a new view, the Get methods read child collections
 * through the client, and Delete removes the service. Every REST call rethrows a caught exception
 * as the client's own exception through ExceptionUtil.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using SchemaConvertableType = EvteTo.VimAutomation.Cloud.Schema.AdminServiceType;

    /// <summary>
    /// Encapsulates an Administration Extension API Service.
    /// The administration extension service defines an administration extension service,
    /// using a set of properties and a set of API filters.
    /// Contains a reference to the  cloud API client,, so the properties can be updated
    /// on demand
    /// </summary>
    public class AdminService : Entity
    {
        #region Data members

        private string _namespace;
        /// <summary>
        /// Nullable so an absent value can be told apart from false; it becomes non-null only
        /// through the setter or when a schema object with EnabledSpecified set is read.
        /// </summary>
        private bool? _enabled;
        private bool? _authorizationEnabled;
        private string _routingKey;
        /// <summary>
        /// Null means no priority is sent, because GetSchemaObject maps null to PrioritySpecified =
        /// false.
        /// </summary>
        private int? _priority;
        private string _exchange;
        private string _vendor;
        /// <summary>
        /// The four nested views below are rebuilt from the schema object on every populate, and
        /// are written back only when they are non-null.
        /// </summary>
        private ApiFilters _apiFilters;
        private AdminServiceLinks _serviceLinks;
        private AdminApiDefinitions _apiDefinitions;
        private ResourceClasses _resourceClasses;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the view from a schema object already read from the server; the base constructor
        /// receives the same object before the fields here are filled.
        /// </summary>
        internal AdminService(SchemaConvertableType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Copies the schema object's values into the fields after the base class has taken its
        /// share of the same object. The schema constructor calls it, and UpdateViewData calls it
        /// again, so it also serves to refresh an existing instance.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // The cast throws InvalidCastException if a schema object of another type is passed
            // in.
            SchemaConvertableType entity = (SchemaConvertableType)schemaObjectData;

            _namespace = entity.Namespace;
            // The three nullable values are copied only when their Specified flag is set. When the
            // flag is clear the field keeps the value it already held, so a refresh does not reset
            // it to null.
            if (entity.EnabledSpecified) 
            { 
                _enabled = entity.Enabled; 
            }
            if (entity.AuthorizationEnabledSpecified) 
            { 
                _authorizationEnabled = entity.AuthorizationEnabled; 
            }
            _routingKey = entity.RoutingKey;
            if (entity.PrioritySpecified) 
            { 
                _priority = entity.Priority; 
            }
            _exchange = entity.Exchange;
            _vendor = entity.Vendor;
            // Each nested schema object is converted into its own view, bound to the same client.
            _apiFilters = SchemaConvertable.ConvertFromSchemaObject<ApiFilters>(entity.ApiFilters, client);
            _serviceLinks = SchemaConvertable.ConvertFromSchemaObject<AdminServiceLinks>(entity.ServiceLinks, client);
            _apiDefinitions = SchemaConvertable.ConvertFromSchemaObject<AdminApiDefinitions>(entity.ApiDefinitions, client);
            _resourceClasses = SchemaConvertable.ConvertFromSchemaObject<ResourceClasses>(entity.ResourceClasses, client);
            // Called last, once every field holds the new values.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Constructor that wraps an HREF object.
        /// Used to to retrieve the corresponding object data from the server.
        /// </summary>
        /// <param cmdlet="href">The resource href. (Location URL of this resource).</param>
        /// <param cmdlet="client">Client object that refers to the  API client.</param>
        public AdminService(string href, CloudClient client) :
            base(href, client)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdminService()
        {
        }

        #endregion Constructors

        #region Properties

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public bool? Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public bool? AuthorizationEnabled
        {
            get { return _authorizationEnabled; }
            set { _authorizationEnabled = value; }
        }

        public string RoutingKey
        {
            get { return _routingKey; }
            set { _routingKey = value; }
        }

        public int? Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public string Exchange
        {
            get { return _exchange; }
            set { _exchange = value; }
        }

        public string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        public ApiFilters ApiFilters
        {
            get { return _apiFilters; }
            set { _apiFilters = value; }
        }

        public AdminServiceLinks ServiceLinks
        {
            get { return _serviceLinks; }
            set { _serviceLinks = value; }
        }

        public AdminApiDefinitions ApiDefinitions
        {
            get { return _apiDefinitions; }
            set { _apiDefinitions = value; }
        }

        public ResourceClasses ResourceClasses
        {
            get { return _resourceClasses; }
            set { _resourceClasses = value; }
        }

        #endregion
                              
        #region SchemaConvertable methods
        /// <summary>
        /// Builds a fresh AdminServiceType from the current property values, which is the reverse
        /// of PopulateFromSchemaObject. The inherited values (id, name, type, operation key, href,
        /// extensions, links, description, tasks) are copied first, then the service's own values.
        /// </summary>
        internal override object GetSchemaObject()
        {
            // The updated AdminService object to be sent to the server.
            SchemaConvertableType adminService = new SchemaConvertableType();
            
            adminService.id = Id;
            adminService.name = Name;
            adminService.type = Type;
            adminService.operationKey = OperationKey;
            adminService.href = Href;
            adminService.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            // Extensions and links are each converted element by element into new arrays of the
            // same length; a null array stays null rather than becoming empty.
            if (VCloudExtension != null)
            {
                adminService.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++)
                {
                    adminService.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }

            if (Link != null)
            {
                adminService.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++)
                {
                    adminService.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }

            adminService.Description = Description;
            if (Tasks != null)
            {
                adminService.Tasks = (TasksInProgressType)Tasks.GetSchemaObject();
            }

            adminService.Namespace = Namespace;
            // Each nullable value sets its Specified flag, so serialization can leave the element
            // out. For example, Enabled = true gives Enabled true with EnabledSpecified true,
            // while Enabled = null leaves EnabledSpecified false.
            if (Enabled != null) 
            { 
                adminService.Enabled = this.Enabled.Value;
                adminService.EnabledSpecified = true;
            }
            else
            {
                adminService.EnabledSpecified = false;
            }
            if (AuthorizationEnabled != null) 
            { 
                adminService.AuthorizationEnabled = this.AuthorizationEnabled.Value;
                adminService.AuthorizationEnabledSpecified = true;
            }
            else
            {
                adminService.AuthorizationEnabledSpecified = false;
            }
            adminService.RoutingKey = RoutingKey;
            // Priority = 5 gives Priority 5 and PrioritySpecified true; null sends no priority at
            // all.
            if (Priority != null) 
            { 
                adminService.Priority = this.Priority.Value;
                adminService.PrioritySpecified = true;
            }
            else
            {
                adminService.PrioritySpecified = false;
            }
            adminService.Exchange = Exchange;
            adminService.Vendor = Vendor;
            // Nested views are serialized only when set; a null view leaves the matching schema
            // member at its default.
            if (ApiFilters != null)
            {
                adminService.ApiFilters = (ApiFiltersType)ApiFilters.GetSchemaObject();
            }
            if (ServiceLinks != null)
            {
                adminService.ServiceLinks = (AdminServiceLinksType)ServiceLinks.GetSchemaObject();
            }
            if (ApiDefinitions != null)
            {
                adminService.ApiDefinitions = (AdminApiDefinitionsType)ApiDefinitions.GetSchemaObject();
            }
            if (ResourceClasses != null)
            {
                adminService.ResourceClasses = (ResourceClassesType)ResourceClasses.GetSchemaObject();
            }
            return adminService;
        }
        #endregion // SchemaConvertable methods

        /// <summary>
        /// Updates the AdminService object data from the server.
        /// </summary>
        public override void UpdateViewData()
        {
            SchemaConvertableType entity;
            try
            {
                // GetHref supplies the address of this service, and the GET reply is read into the
                // schema type.
                entity = Client.RestClient.GetForObject<SchemaConvertableType>(GetHref());
            }
            catch (System.Exception ex)
            {
                // Any failure from the GET is rethrown as the client's converted exception. The
                // fields are not touched in that case, because population runs only after a
                // successful read.
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            // Refreshes this same instance in place, whereas UpdateServerData returns a new
            // object.
            PopulateFromSchemaObject(entity,Client);
        }

        /// <summary>
        /// Create Api Definition
        /// </summary>
        public virtual AdminApiDefinition CreateApidefinition(AdminApiDefinition adminApiDefinition)
        {
            // The argument is only converted into its schema form and is not changed; the server's
            // answer comes back as a separate object.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<AdminApiDefinitionType>(adminApiDefinition);
            AdminApiDefinitionType result;
            // The target address is composed from the REST client's base URI, this service's Href,
            // and the path template with its id placeholder.
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/apidefinitions");
            try
            {
                // POSTs the new definition and reads the created one back from the response.
                result = Client.RestClient.PostForObject<AdminApiDefinitionType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            // Wraps the server's reply in a new view that shares this service's client, so the
            // result can itself be refreshed or changed.
            var returnObject = new AdminApiDefinition(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Create Api Filter
        /// </summary>
        public virtual ApiFilter CreateApifilter(ApiFilter apiFilter)
        {
            // Same flow as CreateApidefinition: convert the argument, compose the apifilters
            // address, POST, then wrap the reply.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<ApiFilterType>(apiFilter);
            ApiFilterType result;
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/apifilters");
            try
            {
                result = Client.RestClient.PostForObject<ApiFilterType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            var returnObject = new ApiFilter(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Create AuthorizationCheck
        /// </summary>
        public virtual AuthorizationCheckResponse CreateAuthorizationcheck(AuthorizationCheckParams authorizationCheckParams)
        {
            // Sends the check parameters to the authorizationcheck path under this service; the
            // response is returned as a view object rather than as a plain value.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<AuthorizationCheckParamsType>(authorizationCheckParams);
            AuthorizationCheckResponseType result;
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/authorizationcheck");
            try
            {
                result = Client.RestClient.PostForObject<AuthorizationCheckResponseType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            var returnObject = new AuthorizationCheckResponse(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Create Link
        /// </summary>
        public virtual AdminServiceLink CreateLink(AdminServiceLink adminServiceLink)
        {
            // Same convert, POST and wrap flow, aimed at the links path of this service.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<AdminServiceLinkType>(adminServiceLink);
            AdminServiceLinkType result;
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/links");
            try
            {
                result = Client.RestClient.PostForObject<AdminServiceLinkType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            var returnObject = new AdminServiceLink(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Create ResourceClass
        /// </summary>
        public virtual ResourceClass CreateResourceclass(ResourceClass resourceClass)
        {
            // Same flow again, aimed at the resourceclasses path.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<ResourceClassType>(resourceClass);
            ResourceClassType result;
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/resourceclasses");
            try
            {
                result = Client.RestClient.PostForObject<ResourceClassType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            var returnObject = new ResourceClass(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Create Right
        /// </summary>
        public virtual Right CreateRight(Right right)
        {
            // Same flow again, aimed at the rights path; the returned Right is a new object, not
            // the argument.
            var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<RightType>(right);
            RightType result;
            var href = CommonUtils.ComposeOperationHref(
                                Client.RestClient.BaseAddress.AbsoluteUri,
                                Href,
                                "/admin/extension/service/{id}/rights");
            try
            {
                result = Client.RestClient.PostForObject<RightType>(href, schemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            var returnObject = new Right(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Delete AdminService
        /// </summary>
        public void Delete()
        {
            try
            {
                // Sends an HTTP DELETE to this service's Href; this instance's fields are left as
                // they were.
                Client.RestClient.Delete(Href);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }

        /// <summary>
        /// Update AdminService
        /// </summary>
        public AdminService UpdateServerData()
        {

            // Serializes the current property values, so the changes made through the setters are
            // what the PUT carries.
            SchemaConvertableType schemaInput0 = (SchemaConvertableType)GetSchemaObject();
            // The hook receives the payload before the request callback is built from it.
            BeforeUpdateServerData(schemaInput0);

            // The request callback writes the payload with the client's own message converters,
            // and the extractor reads the reply with the same converters, so both directions share
            // one serialization setup.
            var request = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaInput0, typeof(SchemaConvertableType), Client.RestClient.MessageConverters);
            var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<SchemaConvertableType>(Client.RestClient.MessageConverters);
            SchemaConvertableType result;
            try
            {
                // PUT to this service's Href; the server's reply is read as the updated service.
                result = Client.RestClient.Execute<SchemaConvertableType>(Href, Spring.Http.HttpMethod.PUT, request, responseExtractor);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            // The result is a new AdminService. This instance keeps the values it already had and
            // is not refreshed from the reply.
            var returnObject = new AdminService(result, Client);
            return returnObject;
        }

        /// <summary>
        /// Get ApiDefinitions
        /// </summary>
        public virtual Container GetApidefinitions()
        {
            // The child address is this service's Href with the suffix appended by BuildUrl.
            var uri = CommonUtils.BuildUrl(Href, "/apidefinitions");
            try
            {
                // The view returned by the client is cast to Container. A view of another type
                // raises InvalidCastException inside the try block, so that error also goes
                // through ExceptionUtil.
                return (Container)Client.GetView(uri);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }

        /// <summary>
        /// Get ApiFilters
        /// </summary>
        public virtual Container GetApifilters()
        {
            // Same read as GetApidefinitions, for the apifilters collection.
            var uri = CommonUtils.BuildUrl(Href, "/apifilters");
            try
            {
                return (Container)Client.GetView(uri);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }

        /// <summary>
        /// Get Links
        /// </summary>
        public virtual Container GetLinks()
        {
            // Same read, for the links collection.
            var uri = CommonUtils.BuildUrl(Href, "/links");
            try
            {
                return (Container)Client.GetView(uri);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }

        /// <summary>
        /// Get ResourceClasses
        /// </summary>
        public virtual Container GetResourceclasses()
        {
            // Same read, for the resourceclasses collection.
            var uri = CommonUtils.BuildUrl(Href, "/resourceclasses");
            try
            {
                return (Container)Client.GetView(uri);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }

        /// <summary>
        /// Get Rights
        /// </summary>
        public virtual RightRefs GetRights()
        {
            var uri = CommonUtils.BuildUrl(Href, "/rights");
            try
            {
                // Unlike the other readers, this one expects a RightRefs view, so a Container at
                // this address would fail the cast.
                return (RightRefs)Client.GetView(uri);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
        }
    }
}
