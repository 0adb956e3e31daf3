using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Common;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    internal class ExtensionServiceImpl : BaseServiceImpl, EvteTo.VimAutomation.Cloud.Interop.V1.Service.ExtensionService
    {
        private const string UuidFieldName = "uuid";

        public ExtensionServiceImpl(CIClientImpl client) :
            base(client)
        { }

        /// <summary>
        /// The view gives the server's settings; version, status and busy state come from a
        /// separate query record that may be missing.
        /// </summary>
        public CIVirtualCenterServerImpl GetVirtualCenterServer(string href)
        {
            // Get the full view of the virtual center server
            VimServer vimServerView = Client.ConnectivityService.ViewClient.GetView<VimServer>(href);

            // Get the inventory stats of the virtual server
            QueryResultVirtualCenterRecord record = Client.QueryService.GetHrefRecordByView<QueryResultVirtualCenterRecord>(
               vimServerView.Id, vimServerView.Name, CIVirtualCenterServerImpl.ApiTypeInfo.IdTypeName);

            // These stay null, and busy falls back to false, when the record cannot be seen.
            string vcVersion = null;
            string vcStatus = null;
            bool? isBusy = null;
            // Record would be null if the provider has no right to view the record
            if (record != null)
            {
               vcVersion = record.VcVersion;
               vcStatus = record.Status;
               isBusy = record.IsBusy;
            }

            return new CIVirtualCenterServerImpl(vimServerView.Id, vimServerView.Name, vimServerView.Description, vimServerView.Username, vimServerView.Url,
               vimServerView.IsEnabled, vcVersion, vcStatus, vimServerView.ShieldManagerHost, isBusy ?? false, vimServerView.Uuid, vimServerView.Href,
               vimServerView.Type, Client, vimServerView);
        }

        /// <summary>
        /// Resolves the registered virtualization server whose uuid equals the instance uuid of the
        /// object's connection, compared in upper case. Throws server not found when no record
        /// matches.
        /// </summary>
        public VimServer GetVimServerByVIObjectInterop(VIObjectInterop viObject)
        {
            string viObjectUuid = viObject.Client.ConnectivityService.InstanceUuid.ToUpper();
            IEnumerator<QueryResultVirtualCenterRecord> queryResults =
               Client.QueryService.GetHrefRecords<QueryResultVirtualCenterRecord>(string.Format("{0}=={1}", UuidFieldName, viObjectUuid)).GetEnumerator();
            QueryResultVirtualCenterRecord currentRecord = null;

            // If there are multiple virtual center in one organization, the QueryVirtualCenterServer uuid will also end up multiple results,
            // and the filter seems not working. 

            // So here just get the first record. Since every virtual center server request query with all the organizations in one v1, the client 
            // should find the right one at first.

            if (queryResults.MoveNext())
            {
               // Only the first matching record is used; any others are ignored.
               currentRecord = queryResults.Current;
            }

            if (currentRecord == null)
            {
               throw new CIVSphereServerNotFoundException(viObjectUuid, "Cloud_VAppTemplateServiceImpl_ImportVmAsVAppTemplate", Client.ConnectionId);
            }

            VimServer virtualCenterServer = Client.ConnectivityService.ViewClient.GetView<VimServer>(currentRecord.Href);
            return virtualCenterServer;
        }
      /// <summary>
      /// Returns just the value part of the object's id and discards the type name.
      /// </summary>
      public static string GetMoRef(VIObjectInterop viObject)
      {
         string moRef;
         string typeName;
         MoHelper.GetTypeAndValueById(viObject.Id, out typeName, out moRef);
         return moRef;
      }
    }
}
