using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Text;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Uploads a local file with an HTTP PUT to a server URL (a datastore or guest file URL),
   /// signed in with a user name and password or with the cookie of an existing session, and
   /// reports when the transfer starts and ends.
   /// </summary>
   public class HttpUploadHelper
   {
      public event ProgressChangedEventHandler UploadProgressChanged;

      public void UploadFile(Uri destination, string sourcePath, string username, SecureString password)
      {
         string credentials = username + ":" + (password != null ? password.ConvertSecureStringToString() : string.Empty);
         Upload(destination, sourcePath, request =>
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials))));
      }

      public void UploadFile(Uri destination, string sourcePath, string sessionCookie)
      {
         Upload(destination, sourcePath, request =>
         {
            if (!string.IsNullOrEmpty(sessionCookie))
            {
               request.Headers.Add("Cookie", sessionCookie);
            }
         });
      }

      private void Upload(Uri destination, string sourcePath, Action<HttpRequestMessage> authenticate)
      {
         using (var file = File.OpenRead(sourcePath))
         using (var client = new HttpClient())
         using (var request = new HttpRequestMessage(HttpMethod.Put, destination) { Content = new StreamContent(file) })
         {
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            authenticate(request);
            OnProgress(0);
            using (HttpResponseMessage response = client.Send(request))
            {
               response.EnsureSuccessStatusCode();
            }
            OnProgress(100);
         }
      }

      private void OnProgress(int percent)
      {
         UploadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(percent, null));
      }
   }
}
