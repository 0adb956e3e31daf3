/*
 * Serves cloud datastores to system administrators: it fetches one by id, streams them by name or
 * by provider VDC, and attaches vSphere datastores to a provider VDC. Reads go through the query
 * service's href records, and the MB figures are converted to GB before CIDatastoreImpl objects
 * are built. Adding a datastore builds a VimObjectRef for it, appends that to the provider VDC's
 * datastore reference list and pushes the update. It then re-queries the relation records to
 * return the stored datastore. The three stream methods are iterators, so their checks and queries
 * run only when enumeration starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Util10;
using EvteTo.VimAutomation.ViCore.Util10.Common;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class DatastoreServiceImpl : BaseServiceImpl, DatastoreService
   {
      public DatastoreServiceImpl(CIClientImpl client) :
         base(client)
      { }

      /// <summary>
      /// Resolves the entity by id and follows its admin datastore alternate link to load the full
      /// view.
      /// </summary>
      public CIDatastoreInterop GetCIDatastore(string id)
      {
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_ExtensionServiceImpl_GetCIDatastoreById_OperationName);

         // Gets the Datastore entity by it's Id
         Entity entity = Client.QueryService.GetEntityById(id);
         // An entity without an admin datastore alternate link is reported as not found, the same
         // as a missing entity.
         Link link = entity.Link.Get("application/vnd.evteto.admin.datastore+xml", "alternate");
         if (link == null)
         {
            throw new CIEntityNotFoundException(id);
         }
         
         Datastore datastore;
         try
         {
            // Gets the detail record of the datastore
            datastore = Client.ConnectivityService.ViewClient.GetView<Datastore>(link.Href);
         }
         catch (CloudException ex)
         {
            // A forbidden access is reported as not found, so callers get the same exception they
            // get for a missing link.
            if (ex.Error.MinorErrorCode == "ACCESS_TO_RESOURCE_IS_FORBIDDEN")
            {
               throw new CIEntityNotFoundException(id, ex);
            }
            // Other cloud errors are rethrown as they are, and the original stack trace is kept.
            throw;
         }

         return new CIDatastoreImpl(datastore, Client);
      }

      /// <summary>
      /// A null or empty name array returns every datastore; otherwise the names are matched as
      /// wildcards by the query service.
      /// </summary>
      public IEnumerable<CIDatastoreInterop> GetCIDatastoreStream(string[] name)
      {
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_ExtensionServiceImpl_GetCIDatastore_OperationName);

         IEnumerable<QueryResultDatastoreRecord> records;
         // If the parameters is null or empty, get all the datastores
         if (!EvteTo.VimAutomation.Sdk.Util10.CommonUtil.IsEmpty(name))
         {
            records = Client.QueryService.GetHrefRecordsByWildcardNames<QueryResultDatastoreRecord>(name);
         }
         else
         {
            records = Client.QueryService.GetHrefRecords<QueryResultDatastoreRecord>();
         }

         foreach (QueryResultDatastoreRecord record in records)
         {
            yield return new CIDatastoreImpl(record.Name, record.Href, Client, record.DatastoreType, UnitConverter.ConvertMBToGB(record.StorageMB),
               UnitConverter.ConvertMBToGB(record.ProvisionedStorageMB), UnitConverter.ConvertMBToGB(record.StorageUsedMB),
               UnitConverter.ConvertMBToGB(record.RequestedStorageMB), record.IsEnabled);
         }
      }
      
      /// <summary>
      /// Loads every datastore and provider VDC relation record, then filters them on the client
      /// side by provider VDC id and by name.
      /// </summary>
      public IEnumerable<CIDatastoreInterop> GetCIDatastoreStream(IEnumerable<ProviderVdcInterop> providerVdcList, string[] name)
      {
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_ExtensionServiceImpl_GetCIDatastoreByProviderVdc_OperationName);

         // Adds provider vdc id into dictionary
         Dictionary<string, object> providerVdcDict = new Dictionary<string, object>();
         // The dictionary works as a set of ids. Assigning through the indexer lets duplicate
         // provider VDCs collapse to one entry without throwing.
         foreach(ProviderVdcInterop providerVdc in providerVdcList)
         {
            providerVdcDict[providerVdc.Id] = null;
         }

         //Get the provider vdc and datastore relation records
         IEnumerable<QueryResultDatastoreProviderVdcRelationRecord> pVdcRelationRecords =
            Client.QueryService.GetHrefRecords<QueryResultDatastoreProviderVdcRelationRecord>();

         // Results come one per matching relation record, so a datastore linked to several of the
         // selected provider VDCs can appear more than once.
         foreach (QueryResultDatastoreProviderVdcRelationRecord record in pVdcRelationRecords)
         {
            // The href type record contains no provider vdc name. 
            // It only contains id and href info. So we have to compare by id instead of by full reference.
            
            if (!providerVdcDict.ContainsKey(IdUtil.GetIdFromUrl(record.ProviderVdc, ProviderVdcImpl.ApiTypeInfo.IdTypeName)) ||
                !FilterUtil.CheckNameFilter(record.Name, name))
            {
               continue;
            }
            
            yield return InitCIDatastore(record);
         }
      }

      /// <summary>
      /// Requires a version 1.5 connection and an administrator. Each datastore goes through its
      /// own refresh, append and update cycle.
      /// </summary>
      public IEnumerable<CIDatastoreInterop> AddCIDatastore(ProviderVdcInterop providerVdc, IList<DatastoreInterop> datastoreList)
      {
         EvteTo.VimAutomation.Cloud.Util10.CommonUtil.ThrowIfNotVersion15(Client, Strings.CloudImpl_DatastoreServiceImpl_AddCiDatastore_IllegalVcdVersion);
         Client.ConnectivityService.AssertUserIsSysAdmin(Strings.CloudImpl_ExtensionServiceImpl_AddCIDatastoreByProviderVdc_OperationName);

         // The same provider VDC object is reused for every datastore, and each cycle refreshes
         // its view data before appending.
         VMWProviderVdc pVdc = new VMWProviderVdc(providerVdc.Href, Client.ConnectivityService.ViewClient);
         
         foreach (DatastoreInterop datastore in datastoreList)
         {
            VimObjectRef datastoreRef = CreateDatastoreRef(datastore);

            // Init the provider vdc for add datastore
            InitProviderVdcDatastoreRef(datastoreRef, pVdc);

            // Add to Provider Vdc
            try
            {
               pVdc.UpdateServerData();
            }
            catch (CloudException cloudEx)
            {
               CIException ciEx = ExceptionUtil.ConvertException(cloudEx, "CloudImpl_ExtensionServiceImpl_AddCIDatastore_UnableToUpdateProviderVdc", Client.ConnectionId);
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ciEx);
               // A failed update is handed to the error service, and the loop moves on to the next
               // datastore.
               continue;
            }                       

            CIDatastoreInterop resultDatastore;
            try
            {
               // Get the from query service to create the CIDatastore
               resultDatastore = GetCIDatastoreByDatastoreRef(providerVdc, datastoreRef, datastore.Name);
            }
            catch (CIEntityNotFoundException ex)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
               // If the added datastore can't be found again, enumeration stops, and any
               // datastores left in the list are not added.
               break;
            }
            yield return resultDatastore;
         }
      }


      /// <summary>
      /// The relation record's Datastore field supplies the href, and its size figures are widened
      /// to long before conversion.
      /// </summary>
      private CIDatastoreInterop InitCIDatastore(QueryResultDatastoreProviderVdcRelationRecord record)
      {
         return new CIDatastoreImpl(record.Name, record.Datastore, Client, record.DatastoreType,
            UnitConverter.ConvertMBToGB((long?)record.StorageMB), UnitConverter.ConvertMBToGB((long?)record.ProvisionedStorageMB),
            UnitConverter.ConvertMBToGB((long?)record.StorageUsedMB), UnitConverter.ConvertMBToGB((long?)record.RequestedStorageMB), record.IsEnabled);
      }
      
      /// <summary>
      /// Finds the added datastore by three tests that must all pass: the provider VDC id matches,
      /// the MoRef matches ignoring case, and the name passes the filter built from the single
      /// datastore name.
      /// </summary>
      private CIDatastoreInterop GetCIDatastoreByDatastoreRef(ProviderVdcInterop providerVdc, VimObjectRef datastoreRef, string datastoreName)
      {
         // Get the query result record records associated with a Provider vDC
         string[] name = new string[] { datastoreName };
         IEnumerable<QueryResultDatastoreProviderVdcRelationRecord> records =
            Client.QueryService.GetHrefRecords<QueryResultDatastoreProviderVdcRelationRecord>();
         foreach (QueryResultDatastoreProviderVdcRelationRecord record in records)
         {
            if (IdUtil.GetIdFromUrl(record.ProviderVdc, ProviderVdcImpl.ApiTypeInfo.IdTypeName) == providerVdc.Id &&
                record.Moref.Equals(datastoreRef.MoRef, StringComparison.OrdinalIgnoreCase) &&
                FilterUtil.CheckNameFilter(record.Name, name))
            {
               return InitCIDatastore(record); // Find the record
            }
         }

         // Not found is reported with the MoRef, because the record could not be matched.
         throw new CIEntityNotFoundException(datastoreRef.MoRef);
      }

      /// <summary>
      /// A failed refresh is converted and thrown. This happens outside the caller's update try
      /// block, so it ends the enumeration in AddCIDatastore.
      /// </summary>
      private void InitProviderVdcDatastoreRef(VimObjectRef datastoreRef, VMWProviderVdc pVdc)
      {
         // The datastore view data needs to be first retrieved.
         try
         {
            // The current server state must be loaded first; otherwise the update would overwrite
            // references already stored on the server.
            pVdc.UpdateViewData();
         }
         catch (CloudException ex)
         {
            throw ExceptionUtil.ConvertException(ex, "CloudImpl_ExtensionServiceImpl_AddCIDatastore_UnableToRetrieveProviderVdc", Client.ConnectionId);
         }

         // Check if the reference list is null, othewise create a new one
         pVdc.DataStoreRefs = pVdc.DataStoreRefs ?? new VimObjectRefs();

         // Check if the list is null, otherwise create a new one
         List<VimObjectRef> oldRefList = pVdc.DataStoreRefs.VimObjectRef != null ?
            new List<VimObjectRef>(pVdc.DataStoreRefs.VimObjectRef) : new List<VimObjectRef>();

         // The reference is appended without checking for duplicates. Because the array cannot
         // grow, it is copied to a list, extended and then written back.
         oldRefList.Add(datastoreRef);

         // Register the datastore references in the provider view
         pVdc.DataStoreRefs.VimObjectRef = oldRefList.ToArray();
      }

      /// <summary>
      /// The MoRef comes from the datastore id. The server reference points to the vCenter whose
      /// uuid matches the datastore client's instance uuid.
      /// </summary>
      private VimObjectRef CreateDatastoreRef(DatastoreInterop datastore)
      {
         // Create Datastore ref 
         VimObjectRef datastoreRef = new VimObjectRef();
         datastoreRef.MoRef = new Vim.ManagedObjectReference(datastore.Id).Value;
         datastoreRef.VimObjectType = "DATASTORE";

         // This throws CIVSphereServerNotFoundException when no vCenter record matches that uuid.
         VimServer server = Client.ExtensionService.GetVimServerByVIObjectInterop(datastore);
         datastoreRef.VimServerRef = new Reference();
         datastoreRef.VimServerRef.Href = server.Href;
         datastoreRef.VimServerRef.Type = "application/vnd.evteto.admin.vmwvirtualcenter+xml";
         datastoreRef.VimServerRef.Name = server.Name;
         
         return datastoreRef;
      }
   }
}
