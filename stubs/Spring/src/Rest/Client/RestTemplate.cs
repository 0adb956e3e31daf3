// Replacement of the Spring.NET REST client written for this project: the REST client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Spring.Http;
using Spring.Http.Client;
using Spring.Http.Client.Interceptor;
using Spring.Http.Converters;
using Spring.Rest.Client.Support;

namespace Spring.Rest.Client
{
   /// <summary>
   /// Sends HTTP requests and converts their bodies with the message converters. A URL is a URI
   /// template whose "{name}" variables are expanded with percent-encoded values; a relative result
   /// is resolved against BaseAddress as new Uri(BaseAddress, relative), so "a/b" under
   /// "http://h/api/" is "http://h/api/a/b". Requests come from RequestFactory; the
   /// RequestInterceptors run in list order on every request. A response whose status ErrorHandler
   /// reports as an error (by default 4xx and 5xx) throws.
   /// </summary>
   public class RestTemplate : IRestOperations
   {
      private Uri _baseAddress;
      private IList<IHttpMessageConverter> _messageConverters;
      private IClientHttpRequestFactory _requestFactory;
      private IList<IClientHttpRequestInterceptor> _requestInterceptors;
      private IResponseErrorHandler _errorHandler;

      /// <summary>
      /// Creates a template whose relative URLs resolve against the absolute base address.
      /// </summary>
      public RestTemplate(string baseAddress)
         : this(new Uri(baseAddress, UriKind.Absolute))
      {
      }

      public RestTemplate(Uri baseAddress)
      {
         _baseAddress = baseAddress;
         _messageConverters = new List<IHttpMessageConverter> { new StringHttpMessageConverter() };
         _requestFactory = new WebClientHttpRequestFactory();
         _requestInterceptors = new List<IClientHttpRequestInterceptor>();
         _errorHandler = new DefaultResponseErrorHandler();
      }

      #region Properties

      public Uri BaseAddress
      {
         get { return _baseAddress; }
         set { _baseAddress = value; }
      }

      /// <summary>
      /// The converters, tried in list order. The list starts with a converter for string bodies.
      /// </summary>
      public IList<IHttpMessageConverter> MessageConverters
      {
         get { return _messageConverters; }
         set { _messageConverters = value; }
      }

      /// <summary>
      /// The factory that creates the requests, as set (the interceptors are applied around it, not
      /// in it, so a request made with it directly bypasses them).
      /// </summary>
      public IClientHttpRequestFactory RequestFactory
      {
         get { return _requestFactory; }
         set { _requestFactory = value; }
      }

      public IList<IClientHttpRequestInterceptor> RequestInterceptors
      {
         get { return _requestInterceptors; }
         set { _requestInterceptors = value; }
      }

      public IResponseErrorHandler ErrorHandler
      {
         get { return _errorHandler; }
         set { _errorHandler = value; }
      }

      #endregion

      #region GET

      public T GetForObject<T>(string url, params object[] uriVariables) where T : class
      {
         return Execute<T>(url, HttpMethod.GET,
            new AcceptHeaderRequestCallback(typeof(T), _messageConverters),
            new MessageConverterResponseExtractor<T>(_messageConverters), uriVariables);
      }

      public T GetForObject<T>(Uri url) where T : class
      {
         return DoExecute<T>(BuildUri(url), HttpMethod.GET,
            new AcceptHeaderRequestCallback(typeof(T), _messageConverters),
            new MessageConverterResponseExtractor<T>(_messageConverters));
      }

      public HttpResponseMessage<T> GetForMessage<T>(string url, params object[] uriVariables) where T : class
      {
         return Execute<HttpResponseMessage<T>>(url, HttpMethod.GET,
            new AcceptHeaderRequestCallback(typeof(T), _messageConverters),
            new HttpMessageResponseExtractor<T>(_messageConverters), uriVariables);
      }

      #endregion

      #region POST

      public T PostForObject<T>(string url, object request, params object[] uriVariables) where T : class
      {
         return Execute<T>(url, HttpMethod.POST,
            new HttpEntityRequestCallback(request, typeof(T), _messageConverters),
            new MessageConverterResponseExtractor<T>(_messageConverters), uriVariables);
      }

      public HttpResponseMessage<T> PostForMessage<T>(string url, object request, params object[] uriVariables) where T : class
      {
         return Execute<HttpResponseMessage<T>>(url, HttpMethod.POST,
            new HttpEntityRequestCallback(request, typeof(T), _messageConverters),
            new HttpMessageResponseExtractor<T>(_messageConverters), uriVariables);
      }

      /// <summary>
      /// POSTs the request and returns the status and headers of the response; its body is not read.
      /// </summary>
      public HttpResponseMessage PostForMessage(string url, object request, params object[] uriVariables)
      {
         return Execute<HttpResponseMessage>(url, HttpMethod.POST,
            new HttpEntityRequestCallback(request, _messageConverters),
            new HttpMessageResponseExtractor(), uriVariables);
      }

      #endregion

      #region PUT and DELETE

      public void Put(string url, object request, params object[] uriVariables)
      {
         Execute<object>(url, HttpMethod.PUT, new HttpEntityRequestCallback(request, _messageConverters), null, uriVariables);
      }

      public void Delete(string url, params object[] uriVariables)
      {
         Execute<object>(url, HttpMethod.DELETE, null, null, uriVariables);
      }

      #endregion

      #region Exchange

      public HttpResponseMessage<T> Exchange<T>(string url, HttpMethod method, HttpEntity requestEntity, IDictionary<string, object> uriVariables) where T : class
      {
         return DoExecute<HttpResponseMessage<T>>(BuildUri(UriTemplate.Expand(url, uriVariables)), method,
            new HttpEntityRequestCallback(requestEntity, typeof(T), _messageConverters),
            new HttpMessageResponseExtractor<T>(_messageConverters));
      }

      public Task<HttpResponseMessage<T>> ExchangeAsync<T>(string url, HttpMethod method, HttpEntity requestEntity, CancellationToken cancellationToken, IDictionary<string, object> uriVariables) where T : class
      {
         return Task.Run(() => Exchange<T>(url, method, requestEntity, uriVariables), cancellationToken);
      }

      #endregion

      #region Execute

      /// <summary>
      /// Sends a request to the expanded URL: the callback (may be null) prepares the request, the
      /// extractor (may be null, then the result is null) reads the result from the response.
      /// </summary>
      public T Execute<T>(string url, HttpMethod method, IRequestCallback requestCallback, IResponseExtractor<T> responseExtractor, params object[] uriVariables) where T : class
      {
         return DoExecute<T>(BuildUri(UriTemplate.Expand(url, uriVariables)), method, requestCallback, responseExtractor);
      }

      protected virtual T DoExecute<T>(Uri uri, HttpMethod method, IRequestCallback requestCallback, IResponseExtractor<T> responseExtractor) where T : class
      {
         IClientHttpRequestFactory requestFactory = _requestFactory;
         if (_requestInterceptors != null && _requestInterceptors.Count > 0)
         {
            requestFactory = new InterceptingClientHttpRequestFactory(_requestFactory, _requestInterceptors);
         }

         IClientHttpRequest request = requestFactory.CreateRequest(uri, method);
         if (requestCallback != null)
         {
            requestCallback.DoWithRequest(request);
         }

         IClientHttpResponse response;
         try
         {
            response = request.Execute();
         }
         catch (WebException ex)
         {
            throw new RestClientException(String.Format("I/O error on {0} request for '{1}': {2}", method, uri, ex.Message), ex);
         }

         using (response)
         {
            if (_errorHandler != null && _errorHandler.HasError(uri, method, response))
            {
               _errorHandler.HandleError(uri, method, response);
            }
            return responseExtractor == null ? null : responseExtractor.ExtractData(response);
         }
      }

      private Uri BuildUri(Uri uri)
      {
         if (!uri.IsAbsoluteUri && _baseAddress != null)
         {
            return new Uri(_baseAddress, uri);
         }
         return uri;
      }

      #endregion
   }
}
