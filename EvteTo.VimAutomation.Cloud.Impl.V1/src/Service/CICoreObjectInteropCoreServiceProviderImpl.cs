using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Types.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Sdk.Interop;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.ViCore.Types.V1.VM;
using Org = EvteTo.VimAutomation.Cloud.Types.V1.Org;
using Catalog = EvteTo.VimAutomation.Cloud.Types.V1.Catalog;
using ExternalNetwork = EvteTo.VimAutomation.Cloud.Types.V1.ExternalNetwork;
using ProviderVdc = EvteTo.VimAutomation.Cloud.Types.V1.ProviderVdc;
using OrgNetwork = EvteTo.VimAutomation.Cloud.Types.V1.OrgNetwork;
using NetworkPool = EvteTo.VimAutomation.Cloud.Types.V1.NetworkPool;
using Media = EvteTo.VimAutomation.Cloud.Types.V1.Media;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// Resolves objects by name across every connected cloud server in parallel. Server entries come
   /// from the local connection list; every other type is fetched per connection through a shared
   /// cache keyed by client, type, context and name filter.
   /// </summary>
   internal class CICoreObjectInteropCoreServiceProviderImpl : ObjectInteropCoreServiceProvider, ObjectInteropCoreServiceProvider2
   {
      private ObnCache _obnCache;
      #region ObjectInteropCoreService Functions

      public void CreateObjectCache()
      {
         lock (this)
         {
            // self heal by just reinitializing the OBN cache.
            _obnCache = new ObnCache();
         }
      }

      /// <summary>
      /// A lookup after this and before CreateObjectCache uses a cache of its own.
      /// </summary>
      public void DestroyObjectCache()
      {
         _obnCache = null;
      }

      public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList)
      {
         return GetObn(connectionIdList, objectNameList, objectInterfaceTypeList, contextList, null);
      }

      /// <summary>
      /// Results from all connections are merged in whatever order the threads finish, so callers
      /// must not rely on ordering. Errors from every connection are reported only after all
      /// threads have finished, and each goes to the error service rather than being thrown here;
      /// only a worker's non-VimException is then rethrown here.
      /// </summary>
      public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList, IList<Type> objectInterfaceTypeList, IList<object> contextList, string contextRelationName)
      {
         List<NamedObjectInterop> finalObjectCollection = new List<NamedObjectInterop>();

         // Find cloud servers by name
         finalObjectCollection.AddRange(GetCloudServersByName(objectNameList, ref objectInterfaceTypeList));

         // We collect exceptions in this collection and give a chance to
         // handle all errors first. We then throw together all the exceptions
         // in the _exceptionList as an aggregate exception
         List<VimException> exceptionList = new List<VimException>();
         List<Exception> otherExceptionList = new List<Exception>();

         // We maintain a list of WaitHandles to process all responses asynchronously.
         List<WaitHandle> waitHandleList = new List<WaitHandle>();

         // Iterate through the connection list and issue parallel requests to all
         // cloud servers. Note that connections to a given cloud server is not
         // considered duplicate since the obn request may be made in different
         // contexts (e.g. two Org objects fetched separately from two CI servers
         // may have the same Cloud and Org Id).
         foreach (string connectionId in connectionIdList)
         {
            // Unknown or closed connection ids are skipped silently, and no thread or wait handle
            // is created for them.
            CIClient ciClient = CIServiceFactory.CICoreService.ClientManager.GetClientByConnectionId(connectionId);
            if (ciClient == null)
               continue;

            AutoResetEvent completedEvent = new AutoResetEvent(false);
            waitHandleList.Add(completedEvent);
            // Read here on the calling thread because the restriction is per thread. The worker
            // then forces the same value, so each request uses the caller's API version.
            string effectiveApiVersionRestriction = CloudClient.GetEffectiveApiVersionRestriction();

            Thread t = new Thread(() =>
            {
               // Each worker installs its own collecting callback, so errors raised on this thread
               // are gathered rather than handled by whatever callback the caller had.
               StandardErrorCallback primaryCallback =
                  new StandardErrorCallback(null).SetCollectedType(typeof(Exception));
               try
               {
                  // Must come before any request, and is paired with RevertCompatibility in
                  // finally so the restriction does not remain on the thread.
                  CloudClient.ApiVersionRestrictionInternal.ForceCompatibility(effectiveApiVersionRestriction);
                  using (new ErrorCallbackScope(primaryCallback))
                  {
                     List<NamedObjectInterop> partialCollection = GetObjectsByName(ciClient,
                             objectNameList, objectInterfaceTypeList, contextList, contextRelationName);
                     // Several workers append at once, and List<T> is not thread safe, so both
                     // shared lists are locked.
                     lock (finalObjectCollection)
                     {
                        finalObjectCollection.AddRange(partialCollection);
                     }
                  }

                  IEnumerable<VimException> gottenExceptions = primaryCallback.CollectedErrors;
                  if (gottenExceptions != null)
                  {
                     lock (exceptionList)
                     {
                        exceptionList.AddRange(gottenExceptions);
                     }
                  }
               }
               catch (VimException e)
               {
                  lock (exceptionList)
                  {
                     exceptionList.Add(e);
                  }
               }
               catch (Exception e)
               {
                  lock (otherExceptionList)
                  {
                     otherExceptionList.Add(e);
                  }
               }
               finally
               {
                  // Signalled in finally so the waiting caller is released even when the worker
                  // throws. A non-VimException is kept and rethrown on the calling thread.
                  completedEvent.Set();
                  CloudClient.ApiVersionRestrictionInternal.RevertCompatibility();
               }
            }, 1048576);
            t.Start();
         }

         // Wait for all threads to finish, one at a time if on an STA thread
         if (waitHandleList.Count > 0)
         {
            // WaitHandle.WaitAll rejects multiple handles on an STA thread, which is the usual
            // case under Windows PowerShell, so there each handle is waited on in turn. The end
            // result is the same: all workers have finished.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
               foreach (WaitHandle waitHandle in waitHandleList)
               {
                  WaitHandle.WaitAny(new WaitHandle[] { waitHandle });
               }
            }
            else
            {
               WaitHandle.WaitAll(waitHandleList.ToArray());
            }
         }

         // Are there any errors that were cached for late processing?
         if (exceptionList.Count > 0)
         {
            foreach (VimException error in exceptionList)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(error);
            }
         }

         if (otherExceptionList.Count > 0)
         {
            ExceptionDispatchInfo.Capture(otherExceptionList[0]).Throw();
         }

         return finalObjectCollection;
      }

      /// <summary>
      /// Special processing for cloud servers. The cloud servers may only be specified
      /// by name and not id. Cloud servers can be obtained with their unique name via
      /// the connection service. This method checks if any of the requested interfaces
      /// is one of CIServerInterop and returns a list of CIServers that match the filter.
      /// It also removes CIServer from the list of object interfaces so that downstream
      /// OBN processing does not have to deal with this interface.
      /// </summary>
      /// <returns>A list of CIServerInterop objects that match requested name.</returns>
      private static List<NamedObjectInterop> GetCloudServersByName(IList<string> objectNameList, ref IList<Type> objectInterfaceTypeList)
      {
         // Scans for CIServer as a requested type. The loop removes every occurrence and steps i
         // back so the element that shifts into slot i is not skipped. For example, [CIServer,
         // Org, CIServer] becomes [Org].
         bool cloudServerCheckRequested = false;

         List<Type> objectInterfaceList = new List<Type>(objectInterfaceTypeList);
         for (int i = 0; i < objectInterfaceList.Count; i++)
         {
            if (objectInterfaceList[i] == typeof(CIServer))
            {
               cloudServerCheckRequested = true;
               objectInterfaceList.RemoveAt(i);
               i--;
            }
         }

         // Update the object list in the calling function to remove any CIServers from the target type
         // list
         objectInterfaceTypeList = objectInterfaceList;

         // Process cloud server requests
         List<NamedObjectInterop> cloudServerList = new List<NamedObjectInterop>();
         if (cloudServerCheckRequested)
         {
            List<CIServerInterop> interopCloudServerList = new List<CIServerInterop>();
            foreach (VIConnection connection in CoreServiceFactory.CoreService.ConnectionService.ConnectionList)
            {
               // Only connections that are cloud servers qualify. They are matched by name like
               // any other object, with no server request.
               if (connection is CIServer)
               {
                  interopCloudServerList.Add((CIServerInterop)connection);
               }
            }

            cloudServerList.AddRange(FilterCollection(interopCloudServerList.UpcastList<CIServerInterop, NamedObjectInterop>(), objectNameList));
         }

         return cloudServerList;
      }

      public VIObjectCore GetObjectById(string id)
      {
         if (id == null)
            throw new ArgumentNullException();
         VIObjectCore viObject = null;
         return viObject;
      }

      #endregion
      #region General OBN Functions

      protected virtual List<NamedObjectInterop> GetObjectsByName(CIClient client, IList<string> nameList, IList<Type> interfaceTypeList, IList<object> contextList, string contextRelationName)
      {
         List<NamedObjectInterop> objectCollection = new List<NamedObjectInterop>();

         // A null nameList stays null and is passed to the services and used as part of the cache
         // key. The same nameList also drives the final wildcard filter.
         string[] nameFilter = nameList == null ? null : new List<string>(nameList).ToArray();
         // The cache of this lookup; one of its own when no cache is made (or another thread ends it).
         ObnCache obnCache = _obnCache ?? new ObnCache();

         // General error handler that will ignore CIInvalidSystemOperation exceptions
         // thrown by CloudServer due to the fact that an Org admin does not
         // have enough rights to perform a given operation. We want to ignore all
         // such exceptions so that we can continue to receive results for as long
         // as some results are available. But, in the special case where are 
         // target object types have thrown this particular exception we should
         // throw one of the exceptions to alert the caller that they have no rights
         // to perform such an operation.
         int noRightsExceptionsThrown = 0;

         // For all target types and context target pairs:
         foreach (Type type in interfaceTypeList)
         {
            // A new error scope for each type, so no-rights errors that are reported rather than
            // thrown are swallowed by HandleError and counted here.
            using (new ErrorCallbackScope(new CustomErrorCallback(error =>
            {
               if (!HandleError(error))
                  return false;
               Interlocked.Increment(ref noRightsExceptionsThrown);
               return true;
            })))
            {
               try
               {
                  // Once filled with the default context for the first type, contextList stays
                  // non-null and is reused for all later types. The default is a single null
                  // context.
                  if (contextList == null)
                  {
                     // If we have target types, then we must have context
                     contextList = GetDefaultContextByType(client, type);
                  }

                  foreach (object context in contextList)
                  {
                     // Get objects by name with context from server or cache
                     List<NamedObjectInterop> collection;
                     // The cache is shared by all connection threads, so the lookup and the later
                     // insert must be atomic. That also serialises server fetches across
                     // connections.
                     lock (obnCache)
                     {
                        if (!obnCache.TryGetObjectList(client, type, context,
                                                        nameFilter, out collection))
                        {
                           // A miss goes to the server and the result is cached even when it is
                           // empty, so a later identical query will not repeat the request.
                           collection = GetObjectListFromServer(nameFilter, client,
                              type, context, contextRelationName);
                           obnCache.InsertObjectList(client, type, context, nameFilter,
                                                      collection);
                        }

                     }
                     objectCollection.AddRange(collection);
                  }
               }
               catch (CIInvalidSystemOperationException)
               {
                  // Don't die, we can still return values for other types being requested
                  // if this is the base VCloud object.
                  Interlocked.Increment(ref noRightsExceptionsThrown);
               }
            }
         }

         // Throws only when the count equals the number of requested types, meaning every type
         // failed for lack of rights. With zero types requested, the first condition prevents a
         // throw.
         if (noRightsExceptionsThrown > 0 && noRightsExceptionsThrown == interfaceTypeList.Count)
         {
            // Give the caller some indication that this operation was not completely
            // successful due to lack of rights to system objects.
            throw new CISystemObnOperationException(nameList, interfaceTypeList, "CloudImpl_Core_GetObjectsByName_CloudSystemObnOperation_Unavailable", null, null, client.ConnectionId);
         }

         // Filter the result now
         return FilterCollection(objectCollection, nameList);
      }


      /// <summary>
      /// Handle errors caused by CloudServer no having enough rights.
      /// </summary>
      /// <param name="error">The error to check.</param>
      private bool HandleError(VimException error)
      {
         // Returning true tells the error scope the error is handled, so no-rights errors are
         // swallowed (GetObjectsByName counts them). Any other error returns false and goes on to
         // the outer handling.
         bool handled = false;
         if (error is CIException)
         {
            if (IsNoRightsException((CIException)error))
            {
               handled = true;
            }
         }
         return handled;
      }

      /// <param name="contextRelationName">
      /// Non-obvious relationships may need special processing to return the set of related objects.
      /// </param>
      private static List<NamedObjectInterop> GetObjectListFromServer(string[] nameFilter, CIClient client, Type interfaceType, object contextEntity, string contextRelationName)
      {
         List<NamedObjectInterop> objectList = new List<NamedObjectInterop>();
         if (typeof(Org).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.OrganizationService.GetCloudOrganization(nameFilter)
            );
         }
         else if (typeof(Catalog).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.CatalogService.GetCloudCatalog(nameFilter, null, false)
            );
         }
         else if (typeof(ExternalNetwork).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.ExternalNetworkService.GetCloudExternalNetwork(nameFilter, null, null)
            );
         }
         else if (typeof(ProviderVdc).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.ProviderVdcService.GetProviderVdc(nameFilter, null, null)
            );
         }
         else if (typeof(OrgNetwork).IsAssignableFrom(interfaceType))
         {
            // For OrgNetwork the relation name selects how far to search. Any relation not listed
            // here adds nothing and returns an empty list.
            switch (contextRelationName)
            {
               case "VAppInSameOrg":
                  if (contextEntity is CIVApp)
                  {
                     // The context is converted to the interop version before its Org is read.
                     var vapp = ((VersionedObjectInterop)contextEntity).ConvertToVersion<CIVAppInterop>();
                     objectList.AddRange(
                        GetOrgNetworkListByNameAndVAppInSameOrg(nameFilter, client, vapp));
                  }
                  else
                  {
                     throw new ArgumentException(string.Format("An OBN attempt was made for target type OrgNetwork with relation {0} but a context object was not of type {1}",
                                                               contextRelationName, typeof(CIVApp)));
                  }
                  break;
               case "VAppNetworkInSameOrg":
                  if (contextEntity is CIVAppNetwork)
                  {
                     var vappNetworkObj = ((VersionedObjectInterop)contextEntity).ConvertToVersion<CIVAppNetworkInterop>();
                     objectList.AddRange(
                        GetOrgNetworkListByNameAndVAppNetworkInSameOrg(nameFilter,
                           (CIClientImpl)client, vappNetworkObj));
                  }
                  else
                  {
                     throw new ArgumentException(string.Format("An OBN attempt was made for target type OrgNetwork with relation {0} but a context object was not of type {1}",
                                                               contextRelationName, typeof(CIVAppNetwork)));
                  }
                  break;
               // No relation: search org networks across all organisations the client can see.
               case null:
                  objectList.AddRange(
                  client.OrganizationNetworkService.GetCloudOrganizationNetwork(nameFilter, null, null, null, null)
               );
                  break;
            }
         }
         else if (typeof(NetworkPool).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.NetworkPoolService.GetCloudNetworkPool(nameFilter)
            );
         }
         else if (typeof(OrgVdc).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.OrganizationVdcService.GetOrganizationVdc(nameFilter, null, null)
            );
         }
         else if (typeof(CIVAppTemplate).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.VAppTemplateService.GetCloudVAppTemplate(nameFilter, null, null)
            );
         }
         else if (typeof(CIVMTemplate).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.VmTemplateService.GetCIVMTemplate(nameFilter, null)
            );
         }
         else if (typeof(CIVM).IsAssignableFrom(interfaceType))
         {
            // When the context is a vApp, the VM search is limited to that vApp. Otherwise all VMs
            // matching the name filter are searched.
            objectList.AddRange(
               client.VMService.GetCloudVM(null, nameFilter, null, null, null, null,
               (contextEntity != null && contextEntity is CIVAppInterop) ? new List<CIVAppInterop>(new CIVAppInterop[] { contextEntity as CIVAppInterop }) : null)
            );
         }
         else if (typeof(CIUser).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.UserService.GetUser(nameFilter, null, null)
            );
         }
         else if (typeof(CIRole).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.RoleService.GetRole(nameFilter, null)
            );
         }
         else if (typeof(CIVApp).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.VAppService.GetCloudVApp(nameFilter, null, null, null, null, null)
            );
         }
         else if (typeof(Media).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.MediaService.GetCloudMedia(nameFilter, null, null)
            );
         }
         else if (typeof(CIVAppNetwork).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.VAppNetworkService.GetVAppNetwork(null, nameFilter, null)
            );
         }
         else if (typeof(RemoteConsoleVM).IsAssignableFrom(interfaceType))
         {
            objectList.AddRange(
               client.VMService.GetCloudVM(null, nameFilter, null, null, null, null,
               (contextEntity != null && contextEntity is CIVAppInterop) ? new List<CIVAppInterop>(new CIVAppInterop[] { contextEntity as CIVAppInterop }) : null)
            );
         }

         return objectList;
      }

      /// <summary>
      /// VApps can be connected to OrgNetworks within their own Org.  Search
      /// that scope if requested.
      /// </summary>
      /// <param name="vapp">The vapp that is hosting the network of interest.</param>
      /// <returns>IEnumerable if not found.</returns>
      private static IEnumerable<NamedObjectInterop> GetOrgNetworkListByNameAndVAppInSameOrg(string[] nameFilter, CIClient client, CIVAppInterop vapp)
      {
         foreach (var orgNetwork in client.OrganizationNetworkService.GetCloudOrganizationNetwork(nameFilter,
            new[] { vapp.Org.ConvertToVersion<OrgInterop>() }, null, null, null))
         {
            yield return orgNetwork;
         }
      }

      /// <summary>
      /// VAppNetworks can reference the network of the VApp in which they are assigned.
      /// And the VApp can be hosted within another Org.
      /// </summary>
      /// <param name="vAppNetwork">The VAppNetwork that is hosted by a vApp.</param>
      /// <returns>IEnumerable if not found.</returns>
      private static IEnumerable<NamedObjectInterop> GetOrgNetworkListByNameAndVAppNetworkInSameOrg(string[] nameFilter, CIClientImpl client, CIVAppNetworkInterop vAppNetwork)
      {
         OrgInterop orgInterop;
         // A system admin can see the vApp's own Org. Other users are limited to the organisation
         // they are connected to.
         if (client.ConnectivityService.IsSysAdmin())
         {
            orgInterop = vAppNetwork.VApp.Org.ConvertToVersion<OrgInterop>();
         }
         else
         {
            orgInterop = client.OrganizationService.GetConnectedOrganization();
         }
         foreach (OrgNetworkInterop network in client.OrganizationNetworkService.GetCloudOrganizationNetwork(nameFilter, new[] { orgInterop }, null, null, null))
         {
            yield return network;
         }
      }

      /// <summary>
      /// Every type has one null context, so each type is fetched exactly once without scoping.
      /// </summary>
      private static List<object> GetDefaultContextByType(CIClient client, Type interfaceType)
      {
         return new List<object> { null };
      }

      /// <summary>
      /// Returns the objects whose names match any of the given name patterns.
      /// </summary>
      private static List<NamedObjectInterop> FilterCollection(IEnumerable<NamedObjectInterop> nonFilteredCollection, IList<string> nameList)
      {
         List<NamedObjectInterop> filteredCollection = new List<NamedObjectInterop>();

         // Patterns come from nameList.CreateMatcher, which supports wildcard names. An object is
         // kept when its name matches any pattern.
         var nameMatcher = nameList.CreateMatcher();
         foreach (NamedObjectInterop objectInstance in nonFilteredCollection)
         {
            if (nameMatcher.MatchAny(objectInstance.Name))
            {
               filteredCollection.Add(objectInstance);
            }
         }

         return filteredCollection;
      }

      private static bool IsNoRightsException(CIException e)
      {
         bool isNoRightsException = false;
         // Both access violations and invalid system operations count as missing rights.
         if (e.IsAccessViolationException() || e is CIInvalidSystemOperationException)
         {
            isNoRightsException = true;
         }
         return isNoRightsException;
      }
      #endregion
   }
}
