using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// Finds the objects of the VI server connections by name (for the object parameters of the
   /// cmdlets) and by Uid.
   /// </summary>
   public class ViCoreObjectInteropCoreServiceProvider : ObjectInteropCoreServiceProvider, ObjectInteropCoreServiceProvider2
   {
      private Dictionary<string, VIObjectCore> _cache;

      public void CreateObjectCache()
      {
         _cache = new Dictionary<string, VIObjectCore>();
      }

      public void DestroyObjectCache()
      {
         _cache = null;
      }

      public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList)
      {
         return GetObn(connectionIdList, objectNameList, objectInterfaceTypeList, contextList, null);
      }

      /// <summary>
      /// The objects of the requested kinds on the VI connections (all when none are given) whose
      /// names match, found under the context objects of the same connection when there are any.
      /// </summary>
      public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList, string contextRelationName)
      {
         var result = new List<NamedObjectInterop>();
         var mapping = new Dictionary<Type, ManagedClassInfo>();
         foreach (Type type in objectInterfaceTypeList ?? new Type[0])
         {
            foreach (ManagedClassInfo classInfo in MoServiceImpl.ClassInfoList.Where(c => type.IsAssignableFrom(c.Type) && !c.Type.IsAbstract))
            {
               mapping[classInfo.Type] = classInfo;
            }
         }
         // Tags are objects of the inventory service, found by the tagging service.
         bool tags = (objectInterfaceTypeList ?? new Type[0]).Any(t => t.IsAssignableFrom(typeof(Tagging.TagImpl)));
         if (mapping.Count == 0 && !tags)
         {
            return result;
         }
         IEnumerable<string> connections = connectionIdList ?? ClientManagerImpl.GetServerList().Where(s => s.IsConnected).Select(s => s.Uid).ToList();
         foreach (string connectionId in connections.Where(c => DistinguishedName.IsOnConnection(c, "VIServer", null)))
         {
            var client = (VimClient)ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(connectionId);
            var containers = (contextList ?? new object[0]).OfType<VIObjectInterop>().Where(c => DistinguishedName.GetConnectionDn(c.Uid) == connectionId).ToList();
            if (contextList != null && contextList.Count > 0 && containers.Count == 0)
            {
               continue;
            }
            if (tags)
            {
               result.AddRange(((Service.Tagging.TaggingServiceImpl)client.InventoryService.TaggingService).GetTag(objectNameList?.ToArray(), null));
            }
            if (mapping.Count > 0)
            {
               result.AddRange(client.QueryService.CollectList(mapping, containers, true, null, objectNameList).Cast<NamedObjectInterop>());
            }
         }
         return result;
      }

      /// <summary>
      /// The object of a VI connection with this Uid; null for an object of another connection
      /// kind or one that no longer exists.
      /// </summary>
      public VIObjectCore GetObjectById(string id)
      {
         if (id == null)
            throw new ArgumentNullException("id");
         if (!DistinguishedName.IsOnConnection(id, "VIServer", null))
            return null;
         VIObjectCore result;
         if (_cache != null && _cache.TryGetValue(id, out result))
            return result;
         var client = (VimClient)ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(id));
         result = DistinguishedName.GetRdnKey(id) == "Task"
            ? client.TaskService.GetTaskById(id, (EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskInfo)null)
            : (VIObjectCore)client.MoService.GetMoById(id);
         if (_cache != null)
            _cache[id] = result;
         return result;
      }
   }
}
