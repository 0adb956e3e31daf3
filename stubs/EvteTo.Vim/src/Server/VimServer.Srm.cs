// Plain stand-in for the VI server (EvteTo.Vim): the SRM server registered with it. The server
// lists an extension com.evteto.vcDr whose address is its own loopback port (path /dr), and
// answers there the SRM API (namespace urn:srm0): the service content, the login of a user of
// the server (with a user of the remote site), the logout; sessions by cookie.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>The namespace of the SRM API.</summary>
      public const string SrmNamespace = "urn:srm0";

      // SRM session -> its user.
      private readonly Dictionary<string, string> _srmSessions = new Dictionary<string, string>(StringComparer.Ordinal);
      private readonly string _srmUuid = Guid.NewGuid().ToString();

      /// <summary>Registers the SRM extension at the server's loopback address.</summary>
      private void AddSrmExtension()
      {
         MoObject manager = TryFind(_content.ExtensionManager);
         if (manager != null)
         {
            manager.Props["extensionList"] = (manager.Get<Extension[]>("extensionList") ?? new Extension[0]).Append(new Extension
            {
               Key = "com.evteto.vcDr", Version = "6.1.0", Company = "Stand-in",
               Server = new[] { new ExtensionServerInfo { Url = LoopbackBase + "/dr", Type = "SOAP" } }
            }).ToArray();
         }
      }

      private void AnswerSrm(HttpListenerContext context, XElement operation)
      {
         XNamespace ns = operation.Name.Namespace;
         string name = operation.Name.LocalName;
         Func<string, string> text = p => SoapXml.Parameter(operation, p).FirstOrDefault()?.Value;
         string session = RequestCookie(context.Request, SoapSessionCookieName);
         object result = null;
         string fault = null;
         lock (_lock)
         {
            if (name == "RetrieveContent")
            {
               result = new SrmContent { About = new SrmAbout { Name = "SRM stand-in", Version = "6.1.0", Build = "3000", ApiVersion = "6.1", InstanceUuid = _srmUuid, ProductLineId = "srm" } };
            }
            else if (name == "SrmLoginLocale" || name == "SrmLoginSites")
            {
               if (!IsUser(text("username"), text("password")) || (name == "SrmLoginSites" && !IsUser(text("remoteUsername"), text("remotePassword"))))
               {
                  fault = "Cannot complete login due to an incorrect user name or password.";
               }
               else
               {
                  session = Guid.NewGuid().ToString("N");
                  _srmSessions[session] = text("username");
                  context.Response.AppendHeader("Set-Cookie", SoapSessionCookieName + "=" + session + "; Path=/");
               }
            }
            else if (name != "SrmLogoutLocale" || session == null || !_srmSessions.Remove(session))
            {
               fault = name == "SrmLogoutLocale" ? "The session is not authenticated." : "The operation " + name + " is not supported.";
            }
         }
         WriteSoap(context, fault == null ? 200 : 500, fault != null ? SoapXml.Fault(false, fault, ns, "RuntimeFault", null)
            : SoapXml.Envelope(new XElement(ns + (name + "Response"), SoapXml.Write(ns + "returnval", result))));
      }

      /// <summary>Data object <c>SrmServiceInstanceContent</c> of the SRM API.</summary>
      private sealed class SrmContent
      {
         public SrmAbout About { get; set; }
      }

      /// <summary>Data object <c>SrmAboutInfo</c> of the SRM API.</summary>
      private sealed class SrmAbout
      {
         public string Name { get; set; }
         public string Version { get; set; }
         public string Build { get; set; }
         public string ApiVersion { get; set; }
         public string InstanceUuid { get; set; }
         public string ProductLineId { get; set; }
      }
   }
}
