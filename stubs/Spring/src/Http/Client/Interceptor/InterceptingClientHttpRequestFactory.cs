// Replacement of the Spring.NET REST client written for this project: the factory that runs interceptors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Spring.Http.Client.Interceptor
{
   /// <summary>
   /// Wraps a request factory and runs the interceptors in list order: factory interceptors when a
   /// request is created, then before interceptors and execution interceptors when it is sent.
   /// </summary>
   internal class InterceptingClientHttpRequestFactory : IClientHttpRequestFactory
   {
      private readonly IClientHttpRequestFactory _targetFactory;
      private readonly IList<IClientHttpRequestInterceptor> _interceptors;

      public InterceptingClientHttpRequestFactory(IClientHttpRequestFactory targetFactory, IEnumerable<IClientHttpRequestInterceptor> interceptors)
      {
         _targetFactory = targetFactory;
         _interceptors = interceptors.ToList();
      }

      public IClientHttpRequest CreateRequest(Uri uri, HttpMethod method)
      {
         Creation creation = new Creation(_targetFactory, _interceptors.OfType<IClientHttpRequestFactoryInterceptor>(), uri, method);
         return new InterceptingClientHttpRequest(creation.Create(), _interceptors);
      }

      private class Creation : IClientHttpRequestFactoryCreation
      {
         private readonly IClientHttpRequestFactory _targetFactory;
         private readonly IEnumerator<IClientHttpRequestFactoryInterceptor> _enumerator;

         public Creation(IClientHttpRequestFactory targetFactory, IEnumerable<IClientHttpRequestFactoryInterceptor> interceptors, Uri uri, HttpMethod method)
         {
            _targetFactory = targetFactory;
            _enumerator = interceptors.GetEnumerator();
            Uri = uri;
            Method = method;
         }

         public Uri Uri { get; private set; }

         public HttpMethod Method { get; private set; }

         public IClientHttpRequest Create()
         {
            if (_enumerator.MoveNext())
            {
               return _enumerator.Current.Create(this);
            }
            return _targetFactory.CreateRequest(Uri, Method);
         }
      }

      private class InterceptingClientHttpRequest : IClientHttpRequest, IClientHttpRequestContext
      {
         private readonly IClientHttpRequest _delegate;
         private readonly IList<IClientHttpRequestInterceptor> _interceptors;

         public InterceptingClientHttpRequest(IClientHttpRequest request, IList<IClientHttpRequestInterceptor> interceptors)
         {
            _delegate = request;
            _interceptors = interceptors;
         }

         public Uri Uri
         {
            get { return _delegate.Uri; }
         }

         public HttpMethod Method
         {
            get { return _delegate.Method; }
         }

         public HttpHeaders Headers
         {
            get { return _delegate.Headers; }
         }

         public Action<Stream> Body
         {
            get { return _delegate.Body; }
            set { _delegate.Body = value; }
         }

         public IClientHttpResponse Execute()
         {
            foreach (IClientHttpRequestBeforeInterceptor interceptor in _interceptors.OfType<IClientHttpRequestBeforeInterceptor>())
            {
               interceptor.BeforeExecute(this);
            }
            return new SyncExecution(_delegate, _interceptors.OfType<IClientHttpRequestSyncInterceptor>()).Execute();
         }
      }

      private class SyncExecution : IClientHttpRequestSyncExecution
      {
         private readonly IClientHttpRequest _delegate;
         private readonly IEnumerator<IClientHttpRequestSyncInterceptor> _enumerator;

         public SyncExecution(IClientHttpRequest request, IEnumerable<IClientHttpRequestSyncInterceptor> interceptors)
         {
            _delegate = request;
            _enumerator = interceptors.GetEnumerator();
         }

         public Uri Uri
         {
            get { return _delegate.Uri; }
         }

         public HttpMethod Method
         {
            get { return _delegate.Method; }
         }

         public HttpHeaders Headers
         {
            get { return _delegate.Headers; }
         }

         public IClientHttpResponse Execute()
         {
            if (_enumerator.MoveNext())
            {
               return _enumerator.Current.Execute(this);
            }
            return _delegate.Execute();
         }
      }
   }
}
