/*
 * Base for view classes that send REST requests through a Spring.NET IRestOperations client and
 * convert replies between schema objects and views. A derived view collects request arguments in a
 * Params object with the Add*Argument helpers, then calls an Exchange* method, which merges
 * template arguments and generated query variables into one dictionary and appends a query string
 * of {placeholders} to the URL. The sending methods pass most HTTP failures through
 * ViewException.TransformHttpException. Replies that are schema objects are turned into views by
 * FromSchemaObject, using a read-only schema-to-view type table built once by scanning this
 * assembly for SchemaTypeAttribute. ToSchemaObject and ToSchemaEnum convert in the other
 * direction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Views.Util;

namespace EvteTo.VimAutomation.VROps.Views
{
    public abstract class ViewBase
    {
        /// <summary>
        /// Built in the static initializer, so a failure while building, such as two views claiming
        /// the same schema type, surfaces as a TypeInitializationException on first use of
        /// ViewBase.
        /// </summary>
        private static readonly IDictionary<Type, Type> SchemaTypeMap =
            new System.Collections.ObjectModel.ReadOnlyDictionary<Type, Type>(BuildSchemaTypeMap());

        /// <summary>
        /// Each derived view returns its schema counterpart; ToSchemaObject&lt;T&gt; casts the
        /// result, so it must be of the type requested there.
        /// </summary>
        protected abstract object ToSchemaObject();

        private static IDictionary<Type, Type> BuildSchemaTypeMap()
        {
            var result = new Dictionary<Type, Type>();

            // Only this assembly's types are scanned, so a view is found by FromSchemaObject only
            // if it is declared here.
            foreach (var asmType in Assembly.GetAssembly(typeof(ViewBase)).GetTypes())
            {
                var schemaAttr = asmType.GetCustomAttributes<SchemaTypeAttribute>(true).FirstOrDefault();
                if (schemaAttr != null)
                {
                    // Dictionary.Add throws on a second view for the same schema type, so each
                    // schema type must map to exactly one view.
                    result.Add(schemaAttr.SchemaType, asmType);
                }
            }
            return result;
        }

        /// <summary>
        /// Used for every request and handed to views built by FromSchemaObject; a view made with
        /// the parameterless constructor has it null until it is set.
        /// </summary>
        internal IRestOperations Client { get; set; }

        protected ViewBase(IRestOperations client)
        {
            Client = client;
        }

        protected ViewBase()
        {
        }

        /// <summary>
        /// Sends one request and returns the deserialized reply body as T. For example, url
        /// "/api/resources/{id}" with TemplateParams id="5" and QueryParams page=["2"] becomes
        /// "/api/resources/{id}?page={page0}" with urlArgs id=5 and page0=2, which the client
        /// expands into the final URI.
        /// </summary>
        protected T ExchangeForMessage<T>(String url, HttpMethod method, Object requestBody, Params parameters) where T : class
        {
            var urlArgs = new Dictionary<String, Object>();
            var queryArgString = FormatQueryAndUrlArgs(parameters, urlArgs);

            try
            {
                // A null body is sent as no entity at all rather than as an entity wrapping null.
                HttpResponseMessage<T> response = Client.Exchange<T>(
                           String.Format("{0}?{1}", url, queryArgString),
                           method,
                           requestBody == null ? null : new HttpEntity(requestBody), urlArgs);

                return response.Body;
            }
            catch (HttpResponseException e)
            {
                // Only HttpResponseException is converted: whatever
                // ViewException.TransformHttpException returns is thrown in its place, and other
                // exceptions reach the caller unchanged.
                throw ViewException.TransformHttpException(e);
            }
        }

        /// <summary>
        /// Async form of ExchangeForMessage with the same URL building and exception conversion;
        /// the token is passed to the client so the request can be canceled.
        /// </summary>
        protected async Task<T> ExchangeForMessageAsync<T>(String url, HttpMethod method, Object requestBody, Params parameters, 
            CancellationToken cancellationToken) where T : class
        {
            var urlArgs = new Dictionary<String, Object>();
            var queryArgString = FormatQueryAndUrlArgs(parameters, urlArgs);

            try
            {
                HttpResponseMessage<T> response = await this.Client.ExchangeAsync<T>(
                           String.Format("{0}?{1}", url, queryArgString),
                           method,
                           requestBody == null ? null : new HttpEntity(requestBody),
                           cancellationToken,
                           urlArgs);

                return response.Body;
            }
            catch (HttpResponseException e)
            {
                throw ViewException.TransformHttpException(e);
            }
        }

        protected Task<T> ExchangeForMessageAsync<T>(String url, HttpMethod method, Object requestBody, Params parameters) where T : class
        {
            // A default CancellationToken is never canceled, so this call cannot be canceled.
            return this.ExchangeForMessageAsync<T>(url, method, requestBody, parameters, new CancellationToken());
        }

        /// <summary>
        /// Same request as the overload taking the token last; some pieces pass the token first.
        /// </summary>
        protected Task<T> ExchangeForMessageAsync<T>(CancellationToken cancellationToken, String url, HttpMethod method, Object requestBody, Params parameters) where T : class
        {
            return this.ExchangeForMessageAsync<T>(url, method, requestBody, parameters, cancellationToken);
        }

        /// <summary>
        /// Sends the request, reads the reply as the schema type TSchema and converts it to the view
        /// type TView bound to the client that sent the request.
        /// </summary>
        protected async Task<TView> ExchangeForViewAsync<TSchema, TView>(String url, HttpMethod method, Object requestBody, Params parameters,
            CancellationToken cancellationToken) where TSchema : class
        {
            // Read before the await because Client could be reassigned while the reply is being
            // awaited.
            var client = this.Client;
            return FromSchemaObject<TView>(client, await this.ExchangeForMessageAsync<TSchema>(url, method, requestBody, parameters, cancellationToken));
        }

        protected Task<TView> ExchangeForViewAsync<TSchema, TView>(String url, HttpMethod method, Object requestBody, Params parameters) where TSchema : class
        {
            return this.ExchangeForViewAsync<TSchema, TView>(url, method, requestBody, parameters, new CancellationToken());
        }

        /// <summary>
        /// Sends a request and ignores the reply body; here only HttpClientErrorException is
        /// converted through ViewException, and other failures propagate as thrown.
        /// </summary>
        protected void Exchange(String url, HttpMethod method, Object requestBody, Params parameters)
        {
            var urlArgs = new Dictionary<String, Object>();
            var queryArgString = FormatQueryAndUrlArgs(parameters, urlArgs);
            try
            {
                Client.Exchange<HttpResponseMessage>(
                            String.Format("{0}?{1}", url, queryArgString),
                            method,
                            requestBody == null ? null : new HttpEntity(requestBody),
                            urlArgs);
            }
            catch (HttpClientErrorException e)
            {
                throw ViewException.TransformHttpException(e);
            }
        }

        protected Task ExchangeAsync(String url, HttpMethod method, Object requestBody, Params parameters)
        {
            return ExchangeAsync(url, method, requestBody, parameters, new CancellationToken());
        }

        /// <summary>
        /// There is no catch here, so exceptions from the client reach the caller without
        /// ViewException conversion.
        /// </summary>
        protected async Task ExchangeAsync(String url, HttpMethod method, Object requestBody, Params parameters, CancellationToken cancellationToken)
        {
            var urlArgs = new Dictionary<String, Object>();
            var queryArgString = FormatQueryAndUrlArgs(parameters, urlArgs);

            await this.Client.ExchangeAsync<HttpResponseMessage>(
                       String.Format("{0}?{1}", url, queryArgString),
                       method,
                       requestBody == null ? null : new HttpEntity(requestBody),
                       cancellationToken,
                       urlArgs);
        }

        /// <summary>
        /// Thin forwards to CommonUtil so derived views can call these conversions without
        /// qualifying them.
        /// </summary>
        protected static TR[] ConvertArray<T, TR>(IEnumerable<T> source, Converter<T, TR> converter)
        {
            return CommonUtil.ConvertArray(source, converter);
        }

        protected static String ConvertToString(Object obj)
        {
            return CommonUtil.ConvertToString(obj);
        }

        protected static String[] ConvertArrayToString<T>(T[] obj)
        {
            return CommonUtil.ConvertArrayToString(obj);
        }

        #region QueryArguments
        /// <summary>
        /// Holds the three kinds of request arguments; each dictionary stays null until the
        /// matching Add helper first needs it, and FormatQueryAndUrlArgs treats null as none.
        /// </summary>
        protected class Params
        {
            /// <summary>
            /// used for array query params.
            /// </summary>
            public IDictionary<string, string[]> QueryParams { get; set; }

            /// <summary>
            /// used for URI template args.
            /// </summary>
            public IDictionary<string, string> TemplateParams { get; set; }

            /// <summary>
            /// Used for query params where are specified as maps.
            /// </summary>
            public IDictionary<string, IEnumerable<KeyValuePair<string, string>>> MapQueryParams { get; set; }
        }


        /// <summary>
        /// Null values are skipped, so optional filters can be passed straight through. A name
        /// already present makes Dictionary.Add throw ArgumentException, so each query name can be
        /// added once; repeated values go through the array overload.
        /// </summary>
        protected static void AddQueryArgument(Params parameters, string paramName, string value)
        {
            if (value != null)
            {
                if (parameters.QueryParams == null)
                {
                    parameters.QueryParams = new Dictionary<string, string[]>();
                }

                parameters.QueryParams.Add(paramName, new string[] { value });
            }
        }

        /// <summary>
        /// Null or empty arrays add nothing, and null entries are dropped, so ["a", null] is sent
        /// as one value; an array of only nulls stores an empty entry that yields no query
        /// fragment.
        /// </summary>
        protected static void AddQueryArgument(Params parameters, string paramName, string[] values)
        {
            if (values != null && values.Length > 0)
            {
                if (parameters.QueryParams == null)
                {
                    parameters.QueryParams = new Dictionary<string, string[]>();
                }

                parameters.QueryParams.Add(paramName, values.Where(v => v != null).ToArray());
            }
        }

        /// <summary>
        /// Null or empty maps add nothing; a null key inside the map is rejected only later, when
        /// ProcessMapParams builds the query.
        /// </summary>
        protected static void AddQueryMapArgument(Params parameters, string paramName, IDictionary<string, string> value)
        {
            if (value != null && value.Count > 0)
            {
                if (parameters.MapQueryParams == null)
                {
                    parameters.MapQueryParams = new Dictionary<string, IEnumerable<KeyValuePair<string, string>>>();
                }

                parameters.MapQueryParams.Add(paramName, value);
            }
        }

        /// <summary>
        /// Unlike the query helpers this stores null values too; the name should match a
        /// {placeholder} in the URL and can be added only once.
        /// </summary>
        protected static void AddTemplateArgument(Params parameters, string paramName, string value)
        {
            if (parameters.TemplateParams == null)
            {
                parameters.TemplateParams = new Dictionary<string, string>();
            }

            parameters.TemplateParams.Add(paramName, value);
        }

        /// <summary>
        /// Template arguments go into urlArgs first and BuildUrlQuery then adds generated variables
        /// to the same dictionary, so a template name equal to a generated one such as "page0"
        /// makes urlArgs.Add throw.
        /// </summary>
        private static string FormatQueryAndUrlArgs(Params parameters, IDictionary<string, object> urlArgs)
        {
            if (parameters.TemplateParams != null)
            {
                foreach (var pair in parameters.TemplateParams)
                {
                    urlArgs.Add(pair.Key, pair.Value);
                }
            }

            return BuildUrlQuery(parameters, urlArgs);
        }

        private static string BuildUrlQuery(Params parameters, IDictionary<string, object> urlArgs)
        {
            if (parameters.QueryParams == null && parameters.MapQueryParams == null)
            {
                // Callers still append "?", so the URL then ends with a bare "?".
                return String.Empty;
            }

            var queryFragments = new List<string>();
            ProcessQueryParams(queryFragments, urlArgs, parameters.QueryParams);
            ProcessMapParams(queryFragments, urlArgs, parameters.MapQueryParams);

            // Reached when every array was empty after null filtering or every map entry was null.
            if (!queryFragments.Any())
            {
                return String.Empty;
            }

            return String.Join("&", queryFragments);
        }

        private static void ProcessQueryParams(List<string> queryFragments, IDictionary<string, object> urlArgs,
            IEnumerable<KeyValuePair<string, string[]>> queryParams)
        {
            if (queryParams != null)
            {
                foreach (var pair in queryParams)
                {
                    // Each value becomes its own fragment with a numbered variable: "tag" with
                    // ["a","b"] gives "tag={tag0}" and "tag={tag1}" with urlArgs tag0=a and
                    // tag1=b, so values are not put into the query text directly.
                    string queryParamBase = pair.Key;
                    int i = 0;
                    foreach (var value in pair.Value)
                    {
                        var argKey = String.Format("{0}{1}", queryParamBase, i);
                        // The doubled braces produce literal braces, giving the {tag0} placeholder
                        // that the client fills from urlArgs.
                        queryFragments.Add(String.Format("{0}={{{1}}}", queryParamBase, argKey));
                        urlArgs.Add(argKey, value);
                        i++;
                    }
                }
            }
        }

        private static void ProcessMapParams(List<string> queryFragments, IDictionary<string, object> urlArgs,
            IEnumerable<KeyValuePair<string, IEnumerable<KeyValuePair<string, string>>>> mapQueryParams)
        {
            if (mapQueryParams != null)
            {
                foreach (var pair in mapQueryParams)
                {
                    // A map entry stored as null is skipped instead of failing.
                    if (pair.Value == null)
                    {
                        continue;
                    }

                    string queryParamBase = pair.Key;
                    int i = 0;
                    foreach (var kvPair in pair.Value)
                    {
                        if (kvPair.Key == null)
                        {
                            throw new ArgumentException("Map parameter has a null key.");
                        }

                        // Each pair becomes name[{nameKeyN}]={nameValueN}: "prop" with {color:
                        // red} gives "prop[{propKey0}]={propValue0}" with propKey0=color and
                        // propValue0=red, so both key and value are filled in as template
                        // variables.
                        var argKey = String.Format("{0}Key{1}", queryParamBase, i);
                        var argValue = String.Format("{0}Value{1}", queryParamBase, i);
                        queryFragments.Add(String.Format("{0}[{{{1}}}]={{{2}}}", queryParamBase, argKey, argValue));
                        urlArgs.Add(argKey, kvPair.Key);
                        urlArgs.Add(argValue, kvPair.Value);
                        i++;
                    }
                }
            }
        }
        #endregion QueryArguments

        protected void PopulateFromSchemaObject(Object obj)
        {
        }

        protected void PopulateSchemaObject(Object obj)
        {
        }

        /// <summary>
        /// A null view gives default(T); otherwise the derived view's ToSchemaObject result is
        /// cast, throwing InvalidCastException if it is not a T.
        /// </summary>
        protected static T ToSchemaObject<T>(ViewBase viewObj)
        {
            if (viewObj == null)
            {
                return default(T);
            }
            return (T)viewObj.ToSchemaObject();
        }

        /// <summary>
        /// Maps a reply object to its view form, binding client into views that accept it; a null
        /// object gives default(T).
        /// </summary>
        protected static T FromSchemaObject<T>(IRestOperations client, object schemaObject)
        {
            if (schemaObject == null)
            {
                return default(T);
            }

            Type schemaInstanceType = schemaObject.GetType();

            // Objects from any other assembly, such as strings or numbers, are already in view
            // form and are only cast.
            if (schemaInstanceType.Assembly.GetName().Name != "EvteTo.VimAutomation.VROps.Schema")
            {
                return (T)schemaObject;
            }

            // Throws KeyNotFoundException for a schema type that no view declares; this lookup
            // comes before the enum check, so schema enums need a mapping too even though the enum
            // branch does not use it.
            Type viewObjType = SchemaTypeMap[schemaInstanceType];

            if (schemaInstanceType.IsEnum)
            {
                // Enums convert by name: the schema value's name is parsed in T, so T must be an
                // enum holding that name or Enum.Parse throws ArgumentException.
                return (T)Enum.Parse(typeof(T), schemaObject.ToString());
            }

            // The constructor that takes the client is tried first so views that issue their own
            // requests get it; views without one are built from the schema object alone.
            var viewConstructor = viewObjType.GetConstructor(new[] { typeof(IRestOperations), schemaInstanceType });
            if (viewConstructor != null)
            {
                return (T)viewConstructor.Invoke(new[] { client, schemaObject });
            }

            viewConstructor = viewObjType.GetConstructor(new[] { schemaInstanceType });
            if (viewConstructor != null)
            {
                return (T)viewConstructor.Invoke(new[] { schemaObject });
            }

            // Reached when the mapped view has neither public constructor shape.
            throw new System.IO.InvalidDataException(string.Format("Could not find a constructor to convert type '{0}'", schemaInstanceType.FullName));
        }

        /// <summary>
        /// Converts between enum types by member name, so a value named Red becomes T's Red;
        /// Enum.Parse throws ArgumentException when T lacks that name, and a null enumValue fails
        /// on ToString.
        /// </summary>
        protected static T ToSchemaEnum<T>(Enum enumValue)
        {
            return (T)(Enum.Parse(typeof(T), enumValue.ToString()));
        }
    }
}
