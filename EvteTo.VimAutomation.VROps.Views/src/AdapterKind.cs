/*
 * Mirrors a vROps adapter kind between its XML schema object and a view, and adds REST calls that
 * read the resource kinds under that adapter kind. The client constructor copies schema fields
 * into properties, and PopulateSchemaObject copies them back for ToSchemaObject. Each request
 * method fills a Params set with query and template arguments, with the view's Key as the
 * adapter-kind part of the path. It then sends a GET with no body through ExchangeForMessage or
 * ExchangeForMessageAsync and wraps the schema reply in a view with the same client. So Key must
 * be set before any request is made.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;
using EvteTo.VimAutomation.VROps.Schema;
using Spring.Http;
using Spring.Http.Converters;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.adapterKind))]
    public class AdapterKind : ViewBase {

        /// <summary>
        /// Calls base(client) first so Client is in place before PopulateFromSchemaObject uses it
        /// to build the nested LinkTag views.
        /// </summary>
        public AdapterKind(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.adapterKind schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        /// <summary>
        /// Leaves every property at its default and passes no client.
        /// </summary>
        public AdapterKind() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterKind schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            Name = schemaObject.name;
            Description = schemaObject.description;
            AdapterKindType = schemaObject.adapterKindType;
            // DescribeVersion and DescribeVersionSpecified are copied as a pair, in both
            // directions, so the value and its flag stay together through a round trip.
            DescribeVersion = schemaObject.describeVersion;
            DescribeVersionSpecified = schemaObject.describeVersionSpecified;
            // These string arrays and the Any and AnyAttr arrays are assigned by reference, not
            // copied, so the view and the schema object share the same array instances.
            Identifiers = schemaObject.identifiers;
            ResourceKinds = schemaObject.resourceKinds;
            // Links are the only member mapped element by element, into LinkTag views that carry
            // this view's Client.
            Links = ViewBase.ConvertArray(schemaObject.links,x=>FromSchemaObject<LinkTag>(Client,x));
            Any = schemaObject.Any;
            Key = schemaObject.key;
            AnyAttr = schemaObject.AnyAttr;
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.adapterKind schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.name = Name;
            schemaObject.description = Description;
            schemaObject.adapterKindType = AdapterKindType;
            schemaObject.describeVersion = DescribeVersion;
            schemaObject.describeVersionSpecified = DescribeVersionSpecified;
            schemaObject.identifiers = Identifiers;
            schemaObject.resourceKinds = ResourceKinds;
            schemaObject.links = ViewBase.ConvertArray(Links,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.linkTag>);
            schemaObject.Any = Any;
            schemaObject.key = Key;
            schemaObject.AnyAttr = AnyAttr;
        }

        protected override object ToSchemaObject() {
            var _adapterKind = new EvteTo.VimAutomation.VROps.Schema.adapterKind();
            PopulateSchemaObject(_adapterKind);
            return _adapterKind;
        }

        public String Name {get;set;}
        public String Description {get;set;}
        public String AdapterKindType {get;set;}
        public Int32 DescribeVersion {get;set;}
        public Boolean DescribeVersionSpecified {get;set;}
        public String[] Identifiers {get;set;}
        public String[] ResourceKinds {get;set;}
        public LinkTag[] Links {get;set;}
        public XmlElement[] Any {get;set;}
        public String Key {get;set;}
        public XmlAttribute[] AnyAttr {get;set;}

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{key}/resourcekinds")]
        public ResourceKinds GetResourceTypesForAdapterType (Nullable<int> page = default(Nullable<int>),Nullable<int> pageSize = default(Nullable<int>)) {
            // Example: page 2, pageSize 50 and Key "k1" add the query arguments page and pageSize,
            // and register "k1" under the name key, matching the {key} placeholder.
            var urlParameters = new Params();
            AddQueryArgument(urlParameters,"page",ConvertToString(page));
            AddQueryArgument(urlParameters,"pageSize",ConvertToString(pageSize));
            AddTemplateArgument(urlParameters,"key",Key);
            // string.Format with no arguments only turns the doubled braces into single ones,
            // giving the template "./api/adapterkinds/{key}/resourcekinds".
            return FromSchemaObject<ResourceKinds>(Client,ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.resourceKinds>(string.Format("./api/adapterkinds/{{key}}/resourcekinds"),HttpMethod.GET,null,urlParameters));
        }

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{key}/resourcekinds")]
        public async Task<ResourceKinds> GetResourceTypesForAdapterTypeAsync (CancellationToken cancellationToken,Nullable<int> page = default(Nullable<int>),Nullable<int> pageSize = default(Nullable<int>)) {
            var urlParameters = new Params();
            AddQueryArgument(urlParameters,"page",ConvertToString(page));
            AddQueryArgument(urlParameters,"pageSize",ConvertToString(pageSize));
            AddTemplateArgument(urlParameters,"key",Key);
            // Client is read into a local before the await, so the reply is wrapped with the
            // client that was current when the request started, even if Client changes meanwhile.
            var _client = Client;
            // The cancellation token is passed through to the exchange call; this is the only
            // difference from the token-free overload below.
            return FromSchemaObject<ResourceKinds>(_client,await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceKinds>(string.Format("./api/adapterkinds/{{key}}/resourcekinds"),HttpMethod.GET,null,urlParameters,cancellationToken));
        }

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{key}/resourcekinds")]
        public async Task<ResourceKinds> GetResourceTypesForAdapterTypeAsync (Nullable<int> page = default(Nullable<int>),Nullable<int> pageSize = default(Nullable<int>)) {
            var urlParameters = new Params();
            AddQueryArgument(urlParameters,"page",ConvertToString(page));
            AddQueryArgument(urlParameters,"pageSize",ConvertToString(pageSize));
            AddTemplateArgument(urlParameters,"key",Key);
            var _client = Client;
            return FromSchemaObject<ResourceKinds>(_client,await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceKinds>(string.Format("./api/adapterkinds/{{key}}/resourcekinds"),HttpMethod.GET,null,urlParameters));
        }

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}")]
        public ResourceKind GetResourceTypeForAdapterType (String resourceKindKey) {
            // The check runs before any request is built, so a null or empty key never reaches the
            // server. Key itself is not checked here.
            if (string.IsNullOrEmpty(resourceKindKey)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceKindKey");
            }
            var urlParameters = new Params();
            // Two template names are filled here, adapterKindKey from this view's Key and
            // resourceKindKey from the argument, to match the two placeholders in the path.
            AddTemplateArgument(urlParameters,"adapterKindKey",Key);
            AddTemplateArgument(urlParameters,"resourceKindKey",resourceKindKey);
            return FromSchemaObject<ResourceKind>(Client,ExchangeForMessage<EvteTo.VimAutomation.VROps.Schema.resourceKind>(string.Format("./api/adapterkinds/{{adapterKindKey}}/resourcekinds/{{resourceKindKey}}"),HttpMethod.GET,null,urlParameters));
        }

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}")]
        public async Task<ResourceKind> GetResourceTypeForAdapterTypeAsync (CancellationToken cancellationToken,String resourceKindKey) {
            // Because the method is async, this ArgumentException is not thrown at the call. It
            // faults the returned Task and surfaces when the Task is awaited.
            if (string.IsNullOrEmpty(resourceKindKey)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceKindKey");
            }
            var urlParameters = new Params();
            AddTemplateArgument(urlParameters,"adapterKindKey",Key);
            AddTemplateArgument(urlParameters,"resourceKindKey",resourceKindKey);
            var _client = Client;
            return FromSchemaObject<ResourceKind>(_client,await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceKind>(string.Format("./api/adapterkinds/{{adapterKindKey}}/resourcekinds/{{resourceKindKey}}"),HttpMethod.GET,null,urlParameters,cancellationToken));
        }

        [EmitterInfoAttribute("Operation", "Get")]
        [EmitterInfoAttribute("Href", "/api/adapterkinds/{adapterKindKey}/resourcekinds/{resourceKindKey}")]
        public async Task<ResourceKind> GetResourceTypeForAdapterTypeAsync (String resourceKindKey) {
            if (string.IsNullOrEmpty(resourceKindKey)) {
                throw new ArgumentException("Parameter cannot be null or empty.", "resourceKindKey");
            }
            var urlParameters = new Params();
            AddTemplateArgument(urlParameters,"adapterKindKey",Key);
            AddTemplateArgument(urlParameters,"resourceKindKey",resourceKindKey);
            var _client = Client;
            return FromSchemaObject<ResourceKind>(_client,await ExchangeForMessageAsync<EvteTo.VimAutomation.VROps.Schema.resourceKind>(string.Format("./api/adapterkinds/{{adapterKindKey}}/resourcekinds/{{resourceKindKey}}"),HttpMethod.GET,null,urlParameters));
        }
    }
}
