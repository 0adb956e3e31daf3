/*
 * Answers name lookups for distributed switches and port groups for the VD cmdlets across the
 * given VI server connections. It answers only when a requested type is a VD type that the plain
 * ViCore switch or port group classes do not already satisfy. Port groups can be narrowed to
 * switches passed as context. The cache hooks are empty and lookup by id returns null, so objects
 * come only from name lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// Finds the distributed switches and port groups of the VI server connections by name for the
   /// VD cmdlets; port groups are found on the switches given as context.
   /// </summary>
   internal class VDObjectInteropCoreServiceProvider : ObjectInteropCoreServiceProvider
   {
      public void CreateObjectCache()
      {
      }

      public void DestroyObjectCache()
      {
      }

      /// <summary>
      /// Only the VD kinds: a type that the ViCore switch or port group also is belongs to the
      /// ViCore provider.
      /// </summary>
      private static bool Asks(IList<Type> types, Type impl, Type viCoreImpl)
      {
         // Example: the VD switch interface is assignable from VDSwitchImpl but not from
         // DistributedSwitchImpl, so it counts. A shared base interface is assignable from both,
         // so it does not.
         return types != null && types.Any(t => t.IsAssignableFrom(impl) && !t.IsAssignableFrom(viCoreImpl));
      }

      public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList)
      {
         var result = new List<NamedObjectInterop>();
         bool switches = Asks(objectInterfaceTypeList, typeof(VDSwitchImpl), typeof(DistributedSwitchImpl));
         bool portgroups = Asks(objectInterfaceTypeList, typeof(VDPortgroupImpl), typeof(DistributedPortGroupImpl));
         if (!switches && !portgroups)
         {
            return result;
         }
         var names = objectNameList.CreateMatcher();
         // Only connection ids on a VIServer connection are searched.
         foreach (string connectionId in (connectionIdList ?? new string[0]).Where(c => DistinguishedName.IsOnConnection(c, "VIServer", null)))
         {
            var client = (VimClient)ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
            // Holds the reference values of the context objects that belong to this connection.
            var context = new HashSet<string>((contextList ?? new object[0]).OfType<VIObject>()
               .Where(c => DistinguishedName.GetConnectionDn(c.Uid) == connectionId).Select(c => InteropHelper.ConvertToMoRef(c.Id).Value));
            // When a context is given but none of it is on this connection, the connection is
            // skipped for both switches and port groups.
            if (client == null || (contextList != null && contextList.Count > 0 && context.Count == 0))
            {
               continue;
            }
            if (switches)
            {
               result.AddRange(VDHelper.GetSwitches(client, s => names.MatchAny(s.Name)));
            }
            if (portgroups)
            {
               // The context narrows only port groups, to those on the listed switches; switches
               // are matched by name alone.
               result.AddRange(VDHelper.GetPortgroups(client, p => names.MatchAny(p.Name) && (context.Count == 0 || context.Contains(p.Config.DistributedVirtualSwitch.Value))));
            }
         }
         return result;
      }

      public VIObjectCore GetObjectById(string id)
      {
         return null;
      }
   }
}
