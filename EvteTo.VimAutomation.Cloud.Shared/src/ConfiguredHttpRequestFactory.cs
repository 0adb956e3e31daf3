namespace EvteTo.VimAutomation.Cloud.Shared
{
   using System;

   using Spring.Http;
   using Spring.Http.Client;

   /// <summary>
   /// This class represents a Configured implementation of the IClientHttpRequestFactory interface. It delegates all the calls
   /// to a CustomWebClientHttpRequestFactory instance and switches PUT requests to transfer URIs to chunked, unbuffered uploads.
   /// </summary>
   public class ConfiguredHttpRequestFactory : IClientHttpRequestFactory
   {

      #region Public Properties

      public CustomWebClientHttpRequestFactory BaseFactory
      {
         get { return _baseFactory; }
      }

      #endregion

      #region Constructor
      public ConfiguredHttpRequestFactory(CustomWebClientHttpRequestFactory baseFactory)
      {
         _baseFactory = baseFactory;
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Decorates the base factory. Only PUTs whose path starts with "/transfer" are changed, so
      /// large uploads are not buffered in memory.
      /// </summary>
      public virtual IClientHttpRequest CreateRequest(Uri uri, HttpMethod method)
      {
         var httpRequest = _baseFactory.CreateRequest(uri, method);

         var webClientHttpRequest = httpRequest as WebClientHttpRequest;
         if (webClientHttpRequest != null)
         {
            // Uploads to transfer URIs are streamed in chunks instead of being buffered
            if ((method == HttpMethod.PUT) && uri.AbsolutePath.StartsWith("/transfer"))
            {
               // Without buffering the body cannot be resent, so an auth challenge or redirect on
               // this PUT cannot replay it; chunked encoding avoids the need for a Content-Length.
               webClientHttpRequest.HttpWebRequest.AllowWriteStreamBuffering = false;
               webClientHttpRequest.HttpWebRequest.SendChunked = true;
            }
         }

         return httpRequest;
      }

      #endregion

      #region Private Fields

      private readonly CustomWebClientHttpRequestFactory _baseFactory;

      #endregion

   }
}
