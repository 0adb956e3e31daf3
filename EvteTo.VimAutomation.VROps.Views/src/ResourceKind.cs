/*
 * Wraps a resourceKind schema object as a view that copies its fields into properties and back,
 * and issues REST GET requests about that resource kind. PopulateFromSchemaObject and
 * PopulateSchemaObject mirror each other: the first turns nested schema objects into views using
 * Client, the second turns them back into schema objects. Each GET method builds a Params holding
 * query values and the AdapterKind and Key template values, sends it through ExchangeForMessage or
 * ExchangeForMessageAsync, and wraps the reply as a view with the same Client. Three endpoints
 * each come in three forms: synchronous, async with a cancellation token, and async without one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

using System.Xml;
using Spring.Http;
using Spring.Http.Converters.Xml;
using Spring.Rest.Client;

using EvteTo.VimAutomation.VROps.Schema;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Pairs this view with the generated resourceKind schema class, the same type that
    /// ToSchemaObject creates and PopulateFromSchemaObject reads.
    /// </summary>
    [SchemaType(typeof(resourceKind))]
    public class ResourceKind : ViewBase
    {
        /// <summary>
        /// The base constructor runs before the body, so the base setup from client is in place
        /// before PopulateFromSchemaObject wraps nested objects with Client.
        /// </summary>
        public ResourceKind(
            IRestOperations client,
            resourceKind schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Leaves every property unset, and the body adds no base client setup; AdapterKind and Key
        /// must be set before any GET method, because both fill the request path.
        /// </summary>
        public ResourceKind()
        {
        }

        /// <summary>
        /// The base call comes first so inherited fields are copied before the ones declared here.
        /// </summary>
        protected void PopulateFromSchemaObject(
            resourceKind schemaObject)
        {
            base.PopulateFromSchemaObject(schemaObject);
            
            Name = schemaObject.name;
            AdapterKind = schemaObject.adapterKind;
            ResourceKindType = schemaObject.resourceKindType;
            
            ResourceKindSubType = schemaObject.resourceKindSubType;
            
            // ConvertArray maps each schema element through the lambda, so every element becomes a
            // ResourceIdentifierType view that shares this object's Client.
            ResourceIdentifierTypes = ConvertArray(
                schemaObject.resourceIdentifierTypes,
                (x) => { return FromSchemaObject<ResourceIdentifierType>(Client, x); });
            // Extension is a single nested object, so it is wrapped directly instead of through
            // ConvertArray.
            Extension = FromSchemaObject<Extension>(Client, schemaObject.@extension);
            Links = ConvertArray(
                schemaObject.links,
                (x) => { return FromSchemaObject<LinkTag>(Client, x); });
            // Any, Key and AnyAttr are plain assignments, so the arrays are the same instances the
            // schema object holds, and later changes to one show in the other.
            Any = schemaObject.Any;
            Key = schemaObject.key;
            AnyAttr = schemaObject.AnyAttr;

        }

        /// <summary>
        /// Writes properties back onto a schema object in the same order as
        /// PopulateFromSchemaObject; a field added to one method must also be added to the other,
        /// or it is lost on a round trip.
        /// </summary>
        protected void PopulateSchemaObject(
            resourceKind schemaObject)
        {
            base.PopulateSchemaObject(schemaObject);
            
            schemaObject.name = Name;
            schemaObject.adapterKind = AdapterKind;
            schemaObject.resourceKindType = ResourceKindType;
            
            schemaObject.resourceKindSubType = ResourceKindSubType;
            
            // ToSchemaObject<T> is passed as a method group, so each view element is turned back
            // into its schema type.
            schemaObject.resourceIdentifierTypes = ConvertArray(
                ResourceIdentifierTypes, 
                ToSchemaObject<resourceIdentifierType>);
            schemaObject.@extension = ToSchemaObject<extension>(Extension);
            schemaObject.links = ConvertArray(Links, ToSchemaObject<linkTag>);
            schemaObject.Any = Any;
            schemaObject.key = Key;
            schemaObject.AnyAttr = AnyAttr;

        }

        /// <summary>
        /// Builds a fresh resourceKind on every call, so callers never share one schema instance
        /// between calls.
        /// </summary>
        protected override Object ToSchemaObject()
        {
            var schemaObject = new resourceKind();
            PopulateSchemaObject(schemaObject);
            return schemaObject;
        }

        public String Name { get; set; }

        /// <summary>
        /// Fills {adapterKindKey} in every request path below.
        /// </summary>
        public String AdapterKind { get; set; }

        public String ResourceKindType { get; set; }

        public String ResourceKindSubType { get; set; }

        public ResourceIdentifierType[] ResourceIdentifierTypes { get; set; }

        public Extension Extension { get; set; }

        public LinkTag[] Links { get; set; }

        public XmlElement[] Any { get; set; }

        /// <summary>
        /// Fills {resourceKindKey} in every request path below, next to AdapterKind.
        /// </summary>
        public String Key { get; set; }

        public XmlAttribute[] AnyAttr { get; set; }

        
        
        /// <summary>
        /// Lists the resources of this adapter kind and resource kind; the optional identifiers,
        /// page, pageSize and name arguments become query values, and the kind itself comes from
        /// the AdapterKind and Key properties, not from parameters.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources")]
        public ResourceDtoList GetResourcesWithAdapterAndResourceKind(
            IDictionary<String, String> identifiers = null, 
            int? page=null, int? pageSize=null, 
            String name = null)
        {
            // A new Params is made per call, so no query or template values carry over between
            // requests.
            Params p = new Params();
            AddQueryMapArgument(p, "identifiers", identifiers);
            // The nullable ints pass through ConvertToString because AddQueryArgument takes a
            // string value.
            AddQueryArgument(p, "page", ConvertToString(page));
            AddQueryArgument(p, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(p, "name", name);
            // For example, with AdapterKind "A" and Key "K" the template path resolves to
            // ./api/adapterkinds/A/resourcekinds/K/resources.
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            // The reply is read as the resourceDtoList schema type and then wrapped as a
            // ResourceDtoList view with this object's Client; the null argument is the request
            // body, which a GET does not send.
            return FromSchemaObject<ResourceDtoList>(
                Client,
                ExchangeForMessage<resourceDtoList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources",
                    HttpMethod.GET,
                    null,
                    p));
        }

        /// <summary>
        /// Builds the same Params as the synchronous overload and passes cancellationToken on to
        /// ExchangeForMessageAsync, so the caller can cancel the pending request.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources")]
        public async Task< ResourceDtoList> GetResourcesWithAdapterAndResourceKindAsync(
            CancellationToken cancellationToken,
            IDictionary<String, String> identifiers = null,
            int? page = null, int? pageSize = null,
            String name = null)
        {
            Params p = new Params();
            AddQueryMapArgument(p, "identifiers", identifiers);
            AddQueryArgument(p, "page", ConvertToString(page));
            AddQueryArgument(p, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(p, "name", name);
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceDtoList>(
                Client,
                await ExchangeForMessageAsync<resourceDtoList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources",
                    HttpMethod.GET,
                    null,
                    p, 
                    cancellationToken));
        }

        /// <summary>
        /// Same request as the token overload, but ExchangeForMessageAsync is called without a
        /// token, so this call has no caller-driven cancellation.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources")]
        public async Task< ResourceDtoList> GetResourcesWithAdapterAndResourceKindAsync(
            IDictionary<String, String> identifiers = null,
            int? page = null, int? pageSize = null,
            String name = null)
        {
            Params p = new Params();
            AddQueryMapArgument(p, "identifiers", identifiers);
            AddQueryArgument(p, "page", ConvertToString(page));
            AddQueryArgument(p, "pageSize", ConvertToString(pageSize));
            AddQueryArgument(p, "name", name);
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceDtoList>(
                Client,
                await ExchangeForMessageAsync<resourceDtoList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/resources",
                    HttpMethod.GET,
                    null,
                    p));
        }

        /// <summary>
        /// Fetches the property definitions for this resource kind; it takes no query values, only
        /// the two template values.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties")]
        public ResourceTypeAttributeList GetResourceTypePropertiesForAdapterType()
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            // The reply type resourceTypeAttributeList is the same one the statkeys methods read;
            // only the path differs.
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                ExchangeForMessage<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties",
                    HttpMethod.GET,
                    null,
                    p));
        }

        /// <summary>
        /// Async form of the properties request that forwards cancellationToken to the exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties")]
        public async Task< ResourceTypeAttributeList> GetResourceTypePropertiesForAdapterTypeAsync(
            CancellationToken cancellationToken)
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                await ExchangeForMessageAsync<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties",
                    HttpMethod.GET,
                    null,
                    p, 
                    cancellationToken));
        }

        /// <summary>
        /// Async form of the properties request without a cancellation token.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties")]
        public async Task< ResourceTypeAttributeList> GetResourceTypePropertiesForAdapterTypeAsync()
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                await ExchangeForMessageAsync<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/properties",
                    HttpMethod.GET,
                    null,
                    p));
        }

        /// <summary>
        /// Fetches the stat keys for this resource kind through the statkeys path and returns them
        /// as a ResourceTypeAttributeList, the same view type the properties methods return.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys")]
        public ResourceTypeAttributeList GetResourceTypeAttributesForAdapterType()
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                ExchangeForMessage<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys",
                    HttpMethod.GET,
                    null,
                    p));
        }

        /// <summary>
        /// Async form of the statkeys request that forwards cancellationToken to the exchange.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys")]
        public async Task< ResourceTypeAttributeList> GetResourceTypeAttributesForAdapterTypeAsync(
            CancellationToken cancellationToken)
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                await ExchangeForMessageAsync<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys",
                    HttpMethod.GET,
                    null,
                    p, 
                    cancellationToken));
        }

        /// <summary>
        /// Async form of the statkeys request without a cancellation token; apart from that it
        /// matches the synchronous one.
        /// </summary>
        [EmitterInfo("Operation", "Get")]
        [EmitterInfo("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys")]
        public async Task< ResourceTypeAttributeList> GetResourceTypeAttributesForAdapterTypeAsync()
        {
            Params p = new Params();
            AddTemplateArgument(p, "adapterKindKey", AdapterKind);
            AddTemplateArgument(p, "resourceKindKey", Key);
            return FromSchemaObject<ResourceTypeAttributeList>(
                Client,
                await ExchangeForMessageAsync<resourceTypeAttributeList>(
                    "./api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}/statkeys",
                    HttpMethod.GET,
                    null,
                    p));
        }
    }
}
