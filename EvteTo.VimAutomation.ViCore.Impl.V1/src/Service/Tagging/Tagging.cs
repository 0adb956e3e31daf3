/*
 * Builds the URLs and HTTP requests for an inventory service's login, logout and query endpoints,
 * and defines the tag object that carries a second identifier alongside its category. Login by
 * ticket is the only request built without a cookie container. Logout and query requests take a
 * caller-supplied container, so the caller must keep the container across calls for the session
 * cookies to be sent. All requests share the same user agent, HTTP version, keep-alive and timeout
 * settings.
 */
using System;
using System.Net;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;

#region InventoryServiceEndpointHelper

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging
{
   class InventoryServiceEndpointHelper
   {
      const int DEFAULT_PORT = 10443;
      const string DEFAULT_WEB_PROTOCOL = "https";
      const string API_ENDPOINT_PATH = @"/vmomi/sdk";
      const string LOGIN_ENDPOINT_PATH = @"/login";
      const string QUERY_ENDPOINT_PATH = @"/secure/query";

      /// <summary>
      /// Request timeout in milliseconds (100 seconds), applied to every request built here.
      /// </summary>
      const int WEB_REQUEST_TIMEOUT = 100000;

      const string LOGIN_WITH_VC_TICKET_URL_FORMAT = @"{0}?action=loginByTicket&ticket={1}";
      const string LOGOUT_URL_FORMAT = @"{0}?action=logout";

      #region Static Internal Members

      public static string AppendApiEndpointPath(string serviceBaseUrl) {
         var uriBuilder = new UriBuilder(serviceBaseUrl);
         uriBuilder.Path += API_ENDPOINT_PATH;
         return uriBuilder.Uri.ToString();
      }

      public static string AppendLoginEndpointPath(string serviceBaseUrl) {
         var uriBuilder = new UriBuilder(serviceBaseUrl);
         uriBuilder.Path += LOGIN_ENDPOINT_PATH;
         return uriBuilder.Uri.ToString();
      }

      public static string AppendXQueryEndpointPath(string serviceBaseUrl) {
         var uriBuilder = new UriBuilder(serviceBaseUrl);
         uriBuilder.Path += QUERY_ENDPOINT_PATH;
         return uriBuilder.Uri.ToString();
      }

      public static string GetBaseServiceUrl(string apiEndpointUrl) {
         var uriBuilder = new UriBuilder(apiEndpointUrl);
         uriBuilder.Path = uriBuilder.Path.Replace(API_ENDPOINT_PATH, string.Empty);
         return uriBuilder.Uri.ToString();
      }

      /// <summary>
      /// Produces a GET to "{base}/login?action=loginByTicket&amp;ticket={vcTicket}". The ticket is
      /// inserted as given, and the request has no cookie container.
      /// </summary>
      public static HttpWebRequest CreateLoginByTicketWebRequest(string inventoryServiceUrl, string vcTicket) {
         string loginEndpointPath = AppendLoginEndpointPath(inventoryServiceUrl);
         string url = string.Format(LOGIN_WITH_VC_TICKET_URL_FORMAT, loginEndpointPath, vcTicket);
         return CreateHttpWebRequest(url, "GET", null);
      }

      /// <summary>
      /// Targets the same login endpoint with "?action=logout". It reuses the caller's cookie
      /// container so the existing session's cookies accompany the request.
      /// </summary>
      public static HttpWebRequest CreateLogoutWebRequest(
         string inventoryServiceUrl, CookieContainer cookieContainer) {

         string loginEndpointPath = AppendLoginEndpointPath(inventoryServiceUrl);
         string url = string.Format(LOGOUT_URL_FORMAT, loginEndpointPath);
         return CreateHttpWebRequest(url, "GET", cookieContainer);
      }

      /// <summary>
      /// Query requests are POSTs with no query string; the caller writes the body and must pass
      /// the session's cookie container.
      /// </summary>
      public static HttpWebRequest CreateXQueryHttpWebRequest(string inventoryServiceUrl, CookieContainer cookieContainer) {
         string url = AppendXQueryEndpointPath(inventoryServiceUrl);
         return CreateHttpWebRequest(url, "POST", cookieContainer);
      }

      #endregion

      #region Static Private Helper Methods

      /// <summary>
      /// Creates HttpWebRequest with default properties for InventoryService
      /// </summary>
      /// <param name="url">The target HTTP URL</param>
      /// <param name="httpMethod">GET or POST</param>
      /// <param name="cookieContainer">The cookie container for the request</param>
      private static HttpWebRequest CreateHttpWebRequest(
         string url, string httpMethod, CookieContainer cookieContainer) {
         // The cast throws InvalidCastException if the URL's scheme does not yield an
         // HttpWebRequest, as with a non-HTTP scheme.
         var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
         httpWebRequest.Method = httpMethod; // GET or POST
         httpWebRequest.UserAgent = "PowerCLI";
         httpWebRequest.ProtocolVersion = HttpVersion.Version11; // HTTP/1.1
         httpWebRequest.KeepAlive = true;
         httpWebRequest.Timeout = WEB_REQUEST_TIMEOUT; // ms

         // A null container leaves the request's default in place instead of overwriting it with
         // null.
         if (cookieContainer != null) {
            httpWebRequest.CookieContainer = cookieContainer;
         }

         return httpWebRequest;
      }

      #endregion
   }
}

#endregion
#region Tag

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Tagging
{
   /// <summary>
   /// Immutable tag whose state, including its second identifier, is fixed at construction.
   /// </summary>
   internal class TagImpl : VIObjectImpl, TagInterop
   {
      /// <summary>
      /// Hides the base class's ApiTypeName, so the value seen depends on the static type used to
      /// reach it.
      /// </summary>
      internal new const string ApiTypeName = "InventoryServiceTag";
      private readonly string _qsId;
      private readonly TagCategory _category;
      private readonly string _description;

      internal TagImpl(string id, string qsId, string name, string description, TagCategory category,
         Interop.V1.VIAutomation client)
         : base(id, name, "Tag", client) {
         _qsId = qsId;
         _category = category;
         _description = description;
      }

      internal string QsId {
         get { return _qsId; }
      }

      public TagCategory Category {
         get { return _category; }
      }

      public string Description {
         get { return _description; }
      }

      /// <summary>
      /// Relies on the category's own ToString. For example, a category that prints as "Env" and a
      /// tag named "Prod" give "Env/Prod".
      /// </summary>
      public override string ToString() {
         return String.Format("{0}/{1}", _category, _name);
      }
   }
}

#endregion
