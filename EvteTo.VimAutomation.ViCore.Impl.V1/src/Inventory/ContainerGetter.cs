using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// Finds the objects of type T in containers: folders, datacenters, compute resources,
   /// resource pools, hosts or datastores (the whole inventory when no container is given).
   /// </summary>
   internal class ContainerGetter<T> where T : VIObjectInterop
   {
      /// <summary>
      /// The objects of the kinds of typeMapping that are of type T, in the containers (in every
      /// level below them with dataStoreContainerRecursive, else only their children), whose ids
      /// and names match the filters (wildcards allowed; null or empty: no filter). Containers of
      /// other connections are left out.
      /// </summary>
      public IEnumerable<T> Get(VimClient client, IEnumerable<VIObjectInterop> containers, bool dataStoreContainerRecursive,
         ICollection<string> idFilter, ICollection<string> nameFilter, Dictionary<Type, ManagedClassInfo> typeMapping)
      {
         client.ConnectivityService.TryVerifyIsConnected();
         // containers of other connections hold nothing of this client
         List<VIObjectInterop> own = containers == null ? null : containers.Where(c => c == null || client.Equals(c.Client)).ToList();
         if (own != null && own.Count == 0 && containers.Any())
         {
            return Enumerable.Empty<T>();
         }
         return client.QueryService.CollectList(typeMapping, own, dataStoreContainerRecursive, idFilter, nameFilter)
            .OfType<T>();
      }
   }
}
