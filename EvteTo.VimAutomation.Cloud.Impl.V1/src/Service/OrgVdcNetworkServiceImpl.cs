using System;
using System.Collections.Generic;
using System.Net;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The organization vDC networks (API 5.1 on).
   /// </summary>
   internal class OrgVdcNetworkServiceImpl : BaseServiceImpl
   {
      public OrgVdcNetworkServiceImpl(CIClientImpl client) : base(client)
      {
      }

      /// <summary>
      /// An organization vDC network known by its reference, read on first use; null on API 1.5,
      /// which has organization networks instead.
      /// </summary>
      internal OrgVdcNetworkImpl CreateSmartLazyOrgVdcNetwork(Reference reference)
      {
         return Client.ConnectivityService.IsApiVersion(1, 5, null) ? null : new OrgVdcNetworkImpl(reference, Client);
      }
   }
}
