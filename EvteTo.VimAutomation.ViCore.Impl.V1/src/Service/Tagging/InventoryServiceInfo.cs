/*
 * Plain data holder for an inventory service's instance id, service key and URI.
 */
using System;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging
{
   public class InventoryServiceInfo
   {
      public string instanceId;
      public string serviceKey;
      public Uri serviceUri;
   }
}
