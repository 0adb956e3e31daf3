/*
 * Builds a SOAP client for the VIM web service on demand, reusing an existing session by sending
 * its id as a cookie rather than logging in. Reading either VimWebService or VimWebServiceContent
 * for the first time calls GetVimService50, which creates the client, attaches the cookie and
 * fetches the service content. ConnectionId is only stored and handed back.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Xml.Serialization;
using System.Web.Services.Protocols;


namespace EvteTo.VimAutomation.License.Impl
{
   /// <summary>
   /// Class that provides web services connectivity for the VIM Service
   /// </summary>
   public class VimConnectivityService
   {
      #region Constants

      private const string SESSION_COOKIE_NAME              = "evteto_soap_session";
      /// <summary>
      /// The client's Timeout is in milliseconds, so 30 * 1000 gives each call 30 seconds.
      /// </summary>
      private const int TIMEOUT                             = 30 * 1000; // 30 seconds
      private const string SERVICE_INSTANCE_MOREF_TYPE      = "ServiceInstance";
      private const string SERVICE_INSTANCE_MOREF_VALUE     = "ServiceInstance";

      #endregion Constants

      #region Member Variables

      private string _serverUrl;
      private string _soapSessionId;
      private string _connectionId;
      private InternalVimApi_60.ServiceContent _serviceContent;
      private InternalVimApi_60.InternalVimService _vimWebService;

      #endregion

      #region Constructor

      /// <summary>
      /// Only stores the values; no request is made until one of the service properties is read.
      /// </summary>
      public VimConnectivityService(string serverUrl, string soapSessionId, string connectionId)
      {
         _serverUrl = serverUrl;
         _soapSessionId = soapSessionId;         
         _connectionId = connectionId;
      }

      #endregion


      #region Properties

      public InternalVimApi_60.InternalVimService VimWebService
      {
         [DebuggerStepThrough]
         get {
            if (_vimWebService == null)
            {
               GetVimService50();
            }

            return _vimWebService; 
         }
      }

      public InternalVimApi_60.ServiceContent VimWebServiceContent
      {
         [DebuggerStepThrough]
         get {
            if (_serviceContent == null)
            {
               GetVimService50();
            }
            
            return _serviceContent; 
         }  
      }

      public string ConnectionId
      {
         [DebuggerStepThrough]
         get { return _connectionId; }
      }

      #endregion

      #region Private Methods

      private void GetVimService50()
      {
         _vimWebService = new InternalVimApi_60.InternalVimService();
         _vimWebService.Timeout = TIMEOUT;
         _vimWebService.Url = _serverUrl;
         _vimWebService.CookieContainer = new CookieContainer();

         // Create the session cookie using SoapSession object values
         String cookieValue = "\"" + _soapSessionId.Trim('"') + "\"";

         // The session id is stripped of surrounding quotes and re-wrapped, so both abc and "abc"
         // become "abc". The cookie is scoped to path "/" on the host taken from the server URL,
         // so a malformed URL makes new Uri throw here.
         Cookie soapSessionCookie = new Cookie(SESSION_COOKIE_NAME, cookieValue, "/", new Uri(_serverUrl).Host);
         _vimWebService.CookieContainer.Add(soapSessionCookie);

         InternalVimApi_60.ManagedObjectReference serviceInstanceRef = new InternalVimApi_60.ManagedObjectReference();
         serviceInstanceRef.type = SERVICE_INSTANCE_MOREF_TYPE;
         serviceInstanceRef.Value = SERVICE_INSTANCE_MOREF_VALUE;

         // Needs the session cookie added above, since this is the first request sent with it.
         _serviceContent = _vimWebService.RetrieveServiceContent(serviceInstanceRef);
      }

      #endregion
   }
}
