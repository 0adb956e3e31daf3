// Stand-in for the VI server and its client binding (EvteTo.Vim): the SOAP service that carries the
// calls of a client to the server stand-in and holds the session cookie.
using System;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using EvteTo.Vim.Server;

namespace EvteTo.Vim
{
   /// <summary>
   /// The service of the VI server API. <see cref="SoapHttpClientProtocol.Url"/> names the
   /// server; the session cookie the server sets at login is kept in
   /// <see cref="SoapHttpClientProtocol.CookieContainer"/> and sent with every call, so that
   /// proxies sharing the container share the session. The server stand-in answers on a
   /// loopback port: the first call points <see cref="SoapHttpClientProtocol.Url"/> there, so
   /// that the proxies of the internal APIs that copy the URL and cookies reach the same server
   /// and session.
   /// </summary>
   public class VimService : SoapHttpClientProtocol
   {
      /// <summary>The namespace of the server's faults in a SOAP fault detail.</summary>
      internal const string FaultNamespace = "urn:vim25";

      public VimService()
      {
         CookieContainer = new CookieContainer();
      }

      /// <summary>
      /// Runs a server operation on a managed object. A server fault is raised as
      /// <see cref="VimException"/>.
      /// </summary>
      internal object InvokeMethod(ManagedObjectReference target, string method, object[] arguments)
      {
         if (string.IsNullOrEmpty(Url))
         {
            throw new InvalidOperationException("The service has no URL: connect the client first.");
         }
         Uri uri = new Uri(Url);
         VimServer server = VimServer.ForUrl(uri);
         string session = CookieContainer?.GetCookies(uri)[VimServer.SessionCookieName]?.Value;
         string loopbackUrl = server.LoopbackUrl(uri);
         if (Url != loopbackUrl)
         {
            Url = loopbackUrl;
            uri = new Uri(Url);
         }
         try
         {
            object result = server.Invoke(ref session, target, method, arguments);
            if (CookieContainer != null)
            {
               var cookie = new Cookie(VimServer.SessionCookieName, session ?? string.Empty, "/");
               if (session == null)
               {
                  cookie.Expired = true;
               }
               CookieContainer.Add(uri, cookie);
            }
            return result;
         }
         catch (VimFaultException e)
         {
            throw CreateException(e.Fault, e.Message);
         }
      }

      /// <summary>
      /// The exception for a server fault: the fault, and the SOAP fault whose detail holds it as
      /// the server writes it.
      /// </summary>
      internal static VimException CreateException(MethodFault fault, string message)
      {
         return new VimException(message, fault, new SoapException(message, SoapException.ServerFaultCode, null, CreateDetail(fault)));
      }

      private static XmlNode CreateDetail(MethodFault fault)
      {
         var document = new XmlDocument();
         XmlElement detail = document.CreateElement("detail");
         document.AppendChild(detail);
         try
         {
            Type type = fault.GetType();
            var root = new XmlRootAttribute(type.Name + "Fault") { Namespace = FaultNamespace };
            var serializer = new XmlSerializer(type, null, DataTypes.All.Where(t => !t.IsAbstract).ToArray(), root, FaultNamespace);
            var fragment = new XmlDocument();
            using (XmlWriter writer = fragment.CreateNavigator().AppendChild())
            {
               serializer.Serialize(writer, fault);
            }
            detail.AppendChild(document.ImportNode(fragment.DocumentElement, true));
         }
         catch (InvalidOperationException)
         {
            // A fault that cannot be written leaves the detail empty; the fault object is still
            // on the exception.
         }
         return detail;
      }
   }
}
