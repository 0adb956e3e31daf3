using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The common base of the network pool kinds (fence, port group, VLAN and VXLAN pools): the
   /// server always answers a network pool href with one of these kinds.
   /// </summary>
   public abstract class NetworkPool : VMWNetworkPool
   {
      #region Constructor
      internal NetworkPool(EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      protected NetworkPool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      protected NetworkPool()
      {
      }
      #endregion
   }
}
