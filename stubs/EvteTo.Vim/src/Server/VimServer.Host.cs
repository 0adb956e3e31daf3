// Plain stand-in for the VI server (EvteTo.Vim): files put on a datastore through its loopback port.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// Answers a PUT of "/folder/&lt;path&gt;?dsName=&lt;datastore&gt;" by a user of the server
      /// (basic authentication): the file is added to the files of the datastore.
      /// </summary>
      private void AnswerDatastoreFile(HttpListenerContext context)
      {
         HttpListenerRequest request = context.Request;
         string authorization = request.Headers["Authorization"] ?? string.Empty;
         string[] user = authorization.StartsWith("Basic ", StringComparison.Ordinal)
            ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2) : new string[0];
         var body = new MemoryStream();
         request.InputStream.CopyTo(body);
         int status = 201;
         string message = string.Empty;
         lock (_lock)
         {
            MoObject datastore = DatastoreOfPath("[" + request.QueryString["dsName"] + "]");
            if (user.Length != 2 || !IsUser(user[0], user[1]))
            {
               status = 401;
               message = "Log in as a user of the server.";
            }
            else if (request.HttpMethod != "PUT" || datastore == null)
            {
               status = datastore == null ? 404 : 405;
               message = "Files are put (PUT) on a datastore named by dsName.";
            }
            else
            {
               string path = "[" + datastore.Name + "] " + Uri.UnescapeDataString(request.Url.AbsolutePath.Substring("/folder/".Length));
               _diskFiles[path] = (body.Length + 1023) / 1024;
               LogEvent("Uploaded " + path);
            }
         }
         WriteText(context, status, message);
      }

      /// <summary>
      /// Sets the authentication of the iSCSI adapter device; CHAP only where the adapter allows it.
      /// </summary>
      private object HostStorageSystem_UpdateInternetScsiAuthenticationProperties(MoObject self, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties)
      {
         var adapter = (self.Get<HostStorageDeviceInfo>("storageDeviceInfo")?.HostBusAdapter ?? new HostHostBusAdapter[0])
            .OfType<HostInternetScsiHba>().FirstOrDefault(a => a.Device == iScsiHbaDevice);
         if (adapter == null)
         {
            throw Fault(new NotFound(), "The iSCSI adapter " + iScsiHbaDevice + " was not found.");
         }
         if (authenticationProperties.ChapAuthEnabled && adapter.AuthenticationCapabilities?.ChapAuthSettable != true)
         {
            throw Fault(new NotSupported(), "The adapter " + iScsiHbaDevice + " does not support CHAP.");
         }
         adapter.AuthenticationProperties = authenticationProperties;
         LogEvent("Updated the authentication of " + iScsiHbaDevice);
         return null;
      }
   }
}
