/*
 * Wraps one virtual datacenter as a view holding its href, name and status, all taken from a
 * VdcReferenceType. The public constructor fetches that reference at once with the client's
 * RestClient. The internal constructor copies a reference the caller already has, the way
 * GetDatacenters does, and sends no request. GetVCDSession posts to the datacenter's href and
 * turns the returned VdcLink into a host plus an authorization token.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.PCloud.Schema;

namespace EvteTo.VimAutomation.PCloud.Views
{
   public sealed class Datacenter : PCloudViewBase
   {
      #region Fields

      private readonly PCloudClient _client;

      #endregion

      #region Properties

      public string Name { get; private set; }
      public string Status { get; private set; }

      #endregion

      public Datacenter(string href, PCloudClient client)
         :base(href)
      {
         _client = client;

         // The base constructor has already stored href, which UpdateViewData reads, so this GET
         // needs a client that has connected.
         UpdateViewData();
      }

      internal Datacenter(VdcReferenceType vdc, PCloudClient client)
         : base(vdc.href)
      {
         _client = client;

         PopulateFromSchemaObject(vdc);
      }

      /// <summary>
      /// Updates Datacenter object with new view data. 
      /// </summary>
      public override void UpdateViewData()
      {
         VdcReferenceType latestVdc = _client.RestClient.GetForObject<VdcReferenceType>(this.Href);
         PopulateFromSchemaObject(latestVdc);
      }


      /// <summary>
      /// Gets VCD session details from Datacenter.
      /// </summary>
      /// <returns>Instance of type VCDSessionDetails which contains URI and session Information.</returns>
      public VCDSessionDetails GetVCDSession()
      {
         VCDSessionDetails vcdSessionDetails = null;
         // POST with an empty body; a null response or a missing VdcLink makes the method return
         // null.
         VCloudSessionType sessionDetails = _client.RestClient.PostForObject<VCloudSessionType>(this.Href + "/vcloudsession", "");
         if (sessionDetails != null && sessionDetails.VdcLink != null)
         {
            // Only the host is kept: scheme, port and path of the VdcLink href are dropped.
            Uri uri = new Uri(sessionDetails.VdcLink.href);
            vcdSessionDetails = new VCDSessionDetails(uri.Host, sessionDetails.VdcLink.authorizationToken);
         }
         return vcdSessionDetails;
      }

      private void PopulateFromSchemaObject(VdcReferenceType schemaObject)
      {
         // Href is overwritten from the fetched reference, so a refresh also picks up any href the
         // server now reports.
         base.PopulateFromSchemaObject(schemaObject);
         
         Name = schemaObject.name;
         Status = schemaObject.status;
      }
   }
}
