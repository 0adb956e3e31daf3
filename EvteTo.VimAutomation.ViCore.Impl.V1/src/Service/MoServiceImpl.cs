using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The managed objects of a client: reads their properties through the property collector and
   /// builds the objects of the module from them with the static Create factory of the class that
   /// the class info names.
   /// </summary>
   public class MoServiceImpl : MoService
   {
      private static List<ManagedClassInfo> s_classInfoList;
      private readonly VimClient _client;

      public MoServiceImpl(VimClient client)
      {
         _client = client;
      }

      #region Static helpers

      /// <summary>
      /// The class info of every object kind of the assembly (the types with a static ClassInfo).
      /// </summary>
      internal static List<ManagedClassInfo> ClassInfoList
      {
         get
         {
            if (s_classInfoList == null)
            {
               Type[] types;
               try
               {
                  types = typeof(MoServiceImpl).Assembly.GetTypes();
               }
               catch (ReflectionTypeLoadException ex)
               {
                  types = ex.Types.Where(t => t != null).ToArray();
               }
               s_classInfoList = types
                  .Select(t => t.GetProperty("ClassInfo", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                  .Where(p => p != null && p.PropertyType == typeof(ManagedClassInfo))
                  .Select(p => (ManagedClassInfo)p.GetValue(null))
                  .Where(c => c != null)
                  .ToList();
            }
            return s_classInfoList;
         }
      }

      /// <summary>
      /// True when every id names one server object (no wildcards), so the objects can be read by
      /// their ids without walking the inventory.
      /// </summary>
      public static bool CanRetriveByFullIds(IEnumerable<string> idList)
      {
         return idList != null && idList.Any() &&
            idList.All(id => !string.IsNullOrEmpty(id) && !WildcardPattern.ContainsWildcardCharacters(id) && ToId(id).IndexOf('-') > 0);
      }

      /// <summary>
      /// An object of the kind the Uid names that reads its data from the server on first use.
      /// </summary>
      public static T CreateSmartLazyMo<T>(string uid)
      {
         if (string.IsNullOrEmpty(uid))
         {
            return default(T);
         }
         string key = DistinguishedName.GetRdnKey(uid);
         ManagedClassInfo classInfo = ClassInfoList.FirstOrDefault(c => c.DistinguishedNameKey == key && typeof(T).IsAssignableFrom(c.Type) && !c.Type.IsAbstract);
         if (classInfo == null)
         {
            throw new ArgumentException(string.Format("No object kind of type {0} has the key '{1}'.", typeof(T).Name, key), "uid");
         }
         return (T)Activator.CreateInstance(classInfo.Type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { uid }, null);
      }

      /// <summary>
      /// The server escapes '%', '/' and '\' in names; this gives the name as the user wrote it.
      /// </summary>
      public static string DecodeViName(string name)
      {
         return name == null ? null : name.Replace("%2f", "/").Replace("%2F", "/").Replace("%5c", "\\").Replace("%5C", "\\").Replace("%25", "%");
      }

      public static string EncodeViName(string name)
      {
         return name == null ? null : name.Replace("%", "%25").Replace("/", "%2f").Replace("\\", "%5c");
      }

      public static ManagedClassInfo GetClassInfoForMO(object mo)
      {
         return GetClassInfoForType(mo.GetType());
      }

      /// <summary>
      /// The class info of an implementation type, or of the least derived implementation of an
      /// interface or base type.
      /// </summary>
      public static ManagedClassInfo GetClassInfoForType(Type type)
      {
         ManagedClassInfo exact = ClassInfoList.FirstOrDefault(c => c.Type == type);
         if (exact != null)
         {
            return exact;
         }
         var candidates = ClassInfoList.Where(c => type.IsAssignableFrom(c.Type)).ToList();
         ManagedClassInfo result = candidates.FirstOrDefault(c => !candidates.Any(o => c.Type.IsSubclassOf(o.Type)));
         if (result == null)
         {
            throw new ArgumentException(string.Format("The type {0} is not an object kind of the server.", type.Name), "type");
         }
         return result;
      }

      /// <summary>
      /// The class infos of a server type name that give objects of type T.
      /// </summary>
      internal static IEnumerable<ManagedClassInfo> GetClassInfoForTypeName(string typeName, Type type)
      {
         return ClassInfoList.Where(c => c.TypeName == typeName && type.IsAssignableFrom(c.Type));
      }

      internal static string ToId(string id)
      {
         return DistinguishedName.IsDistinguishedName(id) ? DistinguishedName.GetRdnValue(id) : id;
      }

      #endregion

      public EvteTo.Vim.VimClient View
      {
         get { return _client.ConnectivityService.ViNetClient; }
      }

      public VIObjectInterop CreateMo(ManagedObjectReference moRef, Dictionary<string, object> objectProperties, Dictionary<string, string> customFields, Type implType, object extensionData)
      {
         MethodInfo create = implType.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(m => m.Name == "Create" && (m.GetParameters().Length == 4 || m.GetParameters().Length == 5))
            .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
         if (create == null)
         {
            throw new ArgumentException(string.Format("The type {0} has no Create factory.", implType.Name), "implType");
         }
         object[] arguments = create.GetParameters().Length == 5
            ? new object[] { moRef, _client, objectProperties, customFields, extensionData }
            : new object[] { moRef, _client, objectProperties, extensionData };
         try
         {
            return (VIObjectInterop)create.Invoke(null, arguments);
         }
         catch (TargetInvocationException ex)
         {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            throw;
         }
      }

      public IEnumerable<CustomFieldDefinition> GetCustomFieldDefinitions()
      {
         ManagedObjectReference manager = View.ServiceContent.CustomFieldsManager;
         var field = manager == null ? null : (CustomFieldDef[])GetMoSingleProperty(manager, "field");
         return (field ?? new CustomFieldDef[0])
            .Select(f => new CustomFieldDefinition { Key = f.Key, Name = f.Name, MoType = f.ManagedObjectType })
            .ToList();
      }

      public VIObjectInterop GetMoById(string id)
      {
         return GetMoById<VIObjectInterop>(id);
      }

      /// <summary>
      /// Reads the object with this id (or Uid) from the server; default when it does not exist.
      /// </summary>
      public T GetMoById<T>(string id)
      {
         ManagedObjectReference moRef = InteropHelper.ConvertToMoRef(ToId(id));
         var mapping = GetClassInfoForTypeName(moRef.Type, typeof(T)).ToDictionary(c => c.Type);
         if (mapping.Count == 0)
         {
            mapping[typeof(T)] = GetClassInfoForType(typeof(T));
         }
         return _client.QueryService.CollectListByObjectFullId(new[] { InteropHelper.ConvertToStringId(moRef) }, mapping)
            .OfType<T>().FirstOrDefault();
      }

      public IEnumerable<VIObjectInterop> GetMoListRelatedObjects(string moPath, List<VIContainerInterop> containerList, bool noRecursion)
      {
         var mapping = ClassInfoList.Where(c => c.TypeName == moPath || c.MoPath == moPath).ToDictionary(c => c.Type);
         return _client.QueryService.CollectList(mapping, containerList == null ? null : containerList.Cast<VIObjectInterop>().ToList(), !noRecursion, null, null);
      }

      public ObjectContent[] GetMoPropertyList(ManagedObjectReference moRef, string typeName, params string[] propertyNames)
      {
         var spec = new PropertyFilterSpec
         {
            ObjectSet = new[] { new ObjectSpec { Obj = moRef, Skip = false } },
            PropSet = new[] { new PropertySpec { Type = typeName ?? moRef.Type, All = propertyNames == null || propertyNames.Length == 0, PathSet = propertyNames } }
         };
         return _client.QueryService.RetrieveProperties(spec);
      }

      public object GetMoSingleProperty(ManagedObjectReference moRef, string propertyName)
      {
         ObjectContent[] contents = GetMoPropertyList(moRef, moRef.Type, propertyName);
         DynamicProperty property = contents == null ? null : contents.Where(c => c.PropSet != null).SelectMany(c => c.PropSet).FirstOrDefault(p => p.Name == propertyName);
         return property == null ? null : property.Val;
      }

      public object GetMoSingleProperty(string id, string propertyName)
      {
         return GetMoSingleProperty(InteropHelper.ConvertToMoRef(ToId(id)), propertyName);
      }

      /// <summary>
      /// The Uid of a server object, with the key of its object kind.
      /// </summary>
      public string GetUid(ManagedObjectReference moRef)
      {
         ManagedClassInfo classInfo = ClassInfoList.FirstOrDefault(c => c.TypeName == moRef.Type);
         return MoRefToUid(moRef, classInfo != null ? classInfo.DistinguishedNameKey : moRef.Type);
      }

      public IList<EntityViewBase> GetViNetEntityView(string viewType, ManagedObjectReference beginEntity, Dictionary<string, string> filter, string[] properties)
      {
         NameValueCollection filterCollection = null;
         if (filter != null)
         {
            filterCollection = new NameValueCollection();
            foreach (KeyValuePair<string, string> entry in filter)
            {
               filterCollection.Add(entry.Key, entry.Value);
            }
         }
         return View.FindEntityViews(ViewBase.GetViewType(viewType), beginEntity, filterCollection, properties) ?? new List<EntityViewBase>();
      }

      public T GetViNetView<T>(string id, string[] properties) where T : ViewBase
      {
         return (T)View.GetView(InteropHelper.ConvertToMoRef(ToId(id)), properties);
      }

      public TView GetViewFromMoref<TEntity, TView>(ManagedObjectReference moRef) where TView : ViewBase
      {
         return (TView)View.GetView(moRef, null);
      }

      public string MoRefToUid(ManagedObjectReference moRef, string typeName)
      {
         return DistinguishedName.AppendRdn(_client.ConnectionId, typeName, InteropHelper.ConvertToStringId(moRef));
      }

      /// <summary>
      /// Destroys the server object of item; returns the task of the server.
      /// </summary>
      public TaskInterop Remove(VIObjectInterop item, CmdletTaskInfoProvider cmdletTaskInfoProvider)
      {
         ManagedObjectReference task;
         try
         {
            task = new ManagedEntity(View, InteropHelper.ConvertToMoRef(item.Id)).Destroy_Task();
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_MoServiceImpl_Remove_ViError", ex);
         }
         return _client.TaskService.GetTaskById(MoRefToUid(task, "Task"), cmdletTaskInfoProvider);
      }

      /// <summary>
      /// The objects of the server type at and under fromPosition (the whole inventory when null),
      /// with the properties read; one array per call of the property collector.
      /// </summary>
      public IEnumerable<ObjectContent[]> RetrieveProperty(VimType vimType, string[] properties, ManagedObjectReference fromPosition)
      {
         string typeName = vimType == VimType.DataCenter ? "Datacenter" : vimType.ToString();
         var spec = QueryServiceImpl.CreateInventorySpec(new[] { fromPosition ?? View.ServiceContent.RootFolder }, true,
            new Dictionary<string, string[]> { { typeName, properties } });
         spec.ObjectSet[0].Skip = false;
         yield return _client.QueryService.RetrieveProperties(spec) ?? new ObjectContent[0];
      }

      /// <summary>
      /// Sets missingIds when an item of the list no longer exists on the server.
      /// </summary>
      public void TryValidateItemsExist(IList<string> itemIds, out bool missingIds)
      {
         missingIds = false;
         foreach (string id in itemIds ?? new string[0])
         {
            try
            {
               GetMoPropertyList(InteropHelper.ConvertToMoRef(ToId(id)), null, "name");
            }
            catch (VimException ex) when (ex.MethodFault is ManagedObjectNotFound)
            {
               missingIds = true;
            }
         }
      }
   }
}
