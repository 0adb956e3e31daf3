/*
 * Extends the inventory service with lazy streams that find virtual machines and templates, and
 * list custom attribute definitions. The container-based VM overload gets chunks of VM ids from
 * the tagging service and sends each chunk through the id-based overload, which fetches the
 * objects from the query service. Template streams are filtered twice: once to templates found
 * under both containers and datastores, and once to those whose datastore or storage pod matches.
 * Every method is an iterator, so no work or exception happens until the caller starts
 * enumerating.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Management.Automation;

using EvteTo.VimAutomation.ViCore.Impl.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.AnnotationManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using VMW = EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.AnnotationManagement;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

using SdkTypes = EvteTo.VimAutomation.Sdk.Types.V1;
using CommonUtil = EvteTo.VimAutomation.Sdk.Util10.CommonUtil;
using PsCommonUtil = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class InventoryServiceImpl : InventoryService
   {
      #region InventoryService methods

      public IEnumerable<VirtualMachineInterop> GetVMStream(
         IList<VIObjectInterop> containerList,
         IList<TagInterop> tagList,
         VMContainerType containerType)
      {
         // Each element is one chunk of ids, so every chunk becomes its own query below rather
         // than one large query.
         IEnumerable<string[]> vmIdChunks;
         // Any container type other than Parent is treated as a datastore lookup.
         if (containerType == VMContainerType.Parent)
         {
            vmIdChunks = TaggingService.GetVMIdListByParentAndTag(containerList, tagList);
         }
         else
         {
            vmIdChunks = TaggingService.GetVMIdListByDatastoreAndTag(containerList, tagList);
         }

         foreach (var vmIds in vmIdChunks)
         {
            // Empty chunks are skipped, which avoids a query service call that would return
            // nothing.
            if (CommonUtil.IsEmpty(vmIds))
            {
               continue;
            }
            foreach (var vm in GetVMStream(vmIds))
            {
               yield return vm;
            }
         }
      }

      public IEnumerable<VirtualMachineInterop> GetVMStream(IList<string> idList)
      {
         if (CommonUtil.IsEmpty(idList))
         {
            yield break;
         }

         // The mapping has a single entry, so results are built as virtual machine objects; this
         // is what makes the cast below valid.
         var typeMapping = new Dictionary<Type, ManagedClassInfo>
         {
            {
               VirtualMachineImpl.ClassInfo.Type,
               VirtualMachineImpl.ClassInfo
            }
         };

         var queryVMsResult = _client.QueryService.CollectListByObjectFullId(idList, typeMapping);
         // A null result gives an empty stream instead of failing.
         if (queryVMsResult != null)
         {
            foreach (var vm in queryVMsResult)
            {
               yield return (VirtualMachineInterop) vm;
            }
         }
      }

      public IEnumerable<VMW.TemplateInterop> GetTemplateStream(
         string[] id, string[] name,
         List<VMW.VIContainerInterop> containers,
         List<StorageResourceInterop> datastores,
         bool recurse,
         Dictionary<Type, ManagedClassInfo> typeMapping)
      {
         // Copying the container results into a list lets Contains scan them once for each
         // datastore template. That scan is linear, so the total cost grows with the product of
         // the two counts.
         List<TemplateInterop> noDatastorePodTemplates = new List<TemplateInterop>(new ContainerGetter<VMW.TemplateInterop>().Get(
            _client, containers.UpcastList<VIContainerInterop, VIObjectInterop>(), recurse, id, name, typeMapping));

         IEnumerable<TemplateInterop> datastoreRelevantTemplates = new ContainerGetter<VMW.TemplateInterop>().Get(
            _client, datastores.UpcastList<StorageResourceInterop, VIObjectInterop>(), recurse, id, name, typeMapping);

         // Only templates found under both the containers and the datastores are yielded, in the
         // order the datastore query returns them.
         foreach (var template in datastoreRelevantTemplates)
         {
            if (noDatastorePodTemplates.Contains(template))
            {
               yield return template;
            }
         }
      }

      public IEnumerable<TemplateInterop> GetTemplateViewWithDsPod(
         IEnumerable<TemplateInterop> templateStream,
         List<StorageResourceInterop> datastores)
      {
         // The pod views are fetched once, when enumeration starts, and reused for every template.
         var clusterStorageArray = GetStoragePodViews(datastores);

         foreach (TemplateInterop template in templateStream)
         {
            bool fTemplateIsRegistered = false;

            /* check DatastoreList */
            fTemplateIsRegistered |= datastores.Exists((storageResource) => System.Array.Exists(template.DatastoreIdList,
                                                      (datastoreId) => (datastoreId == storageResource.Id)));

            /* check StoragePodList */
            if (!fTemplateIsRegistered)
            {
               // The pod check runs only when no datastore in the list appears in the template's
               // DatastoreIdList. For example, a template on ds-1 with ds-1 in the list is yielded
               // without any pod lookup.
               fTemplateIsRegistered |= clusterStorageArray.Exists((pod) =>
                  StorageServiceImpl.MatchVM(pod, template.Id)
                  );
            }

            if (fTemplateIsRegistered)
            {
               yield return (template);
            }
         }
      }

      #endregion

      #region Annotation Management

      public IEnumerable<CustomAttributeInterop> GetAnnotation(string[] name, string[] idFilter, CustomAttributeTargetType[] targetType, bool global)
      {
         // Because this is an iterator, the exception is raised on the first MoveNext, not when
         // the method is called.
         if (_client.ConnectivityService.IsEsxSession())
         {
            throw ExceptionHelper.CreateClientSideException(
               "Client20_InventoryServiceImpl_GetAnnotation_VCServerOnly",
               SdkTypes.ErrorHandling.VimException.ErrorCategory.InvalidOperation,
               null,
               null,
               typeof(ViError),
               ResourceHelper.ResourceService,
               _client.ConnectionId);
         }

         var customFields = _client.MoService.GetCustomFieldDefinitions();

         List<WildcardPattern> matchers = null;
         if (name != null)
         {
            matchers = PsCommonUtil.CreateMatcher(name);
         }

         var targetTypes = new List<CustomAttributeTargetType?>();
         if(targetType != null) 
         {
            foreach(var type in targetType) 
            {
               targetTypes.Add(type);
            }
         }

         if(global) 
         {
            // Adding null lets definitions whose converted target type is null pass the type
            // filter. For example, if targetType is null and global is true, the list is just
            // [null], so only those definitions are returned.
            targetTypes.Add(null);            
         }

         foreach (var def in customFields)
         {
            var ts = ApiToToolkitTypeName(def.MoType);

            bool nameMatch = true;
            if (idFilter != null)
            {
               // Despite its name, nameMatch holds the id filter result. It compares each filter
               // string with the definition key's string form.
               nameMatch = Array.Exists(idFilter, (id) => id == def.Key.ToString());
            }

            bool typeMatch = true;
            if (name != null)
            {
               // typeMatch holds the wildcard match of the definition name against the name
               // patterns.
               typeMatch = PsCommonUtil.MatchAny(matchers, def.Name);
            }

            bool targetTypeMatch = true;
            // When neither global nor targetType is given, the type filter is skipped and every
            // target type passes.
            if (global || targetType != null)
            {
               if (!targetTypes.Contains(ts))
               {
                  targetTypeMatch = false;
               }
            }

            if (typeMatch && nameMatch && targetTypeMatch)
            {
               yield return new CustomAttributeImpl(def.Key, def.Name, ts, _client);
            }
         }
      }
      #endregion
   }
}
