using System;
using System.Xml;

using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Util;
using Util = EvteTo.VimAutomation.Cloud.Views.Util;
using Types = EvteTo.VimAutomation.Cloud.Schema;

using Spring.Http;


namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// .Net View representation of VMWExtension object from vcloudSession.xsd
   /// </summary>
   public class VMWExtension : Resource
   {
      #region Constructors
      /// <summary>
      /// A view created without an href, for example through the default constructor, gets one
      /// built from the client's base address and the admin/extension path. Every operation below
      /// builds its URL from Href.
      /// </summary>
      internal void AfterUpdateFromServer()
      {
         if (string.IsNullOrEmpty(Href))
         {
            Href = CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, "admin/extension");
         }
      }
      /// <summary>
      /// Enables resource pool.
      ///</summary>
      /// <param name="resourcePoolId">ResourcePool Id </param>
      /// <returns>void</returns>
      public virtual void EnableResourcePool(System.String resourcePoolId)
      {
         // Enable is a POST with no body. Success is signalled only by the absence of an
         // exception.
         object request = null;
         // TrimUriUrnPrefix lets callers pass either a bare id or a prefixed form. Only the
         // trimmed id is placed in the path.
         string uri = CommonUtils.BuildUrl(Href, string.Format("resourcePool/{0}/action/enable", CommonUtils.TrimUriUrnPrefix(resourcePoolId)));
         try
         {
            this.Client.RestClient.PostForMessage(uri, request);
            }
         catch (Exception e)
         {
            // All failures are rethrown after ExceptionUtil.ConvertException, so callers see one
            // exception family rather than raw transport errors.
            throw ExceptionUtil.ConvertException(e, this.Client);
            }
         }
      /// <summary>
      /// Disables one or more resource pools.
      ///</summary>
      /// <param name="resourcePoolId">ResourcePool Id </param>
      /// <returns>void</returns>
      public virtual void DisableResourcePool(System.String resourcePoolId)
      {
         object request = null;
         string uri = CommonUtils.BuildUrl(Href, string.Format("resourcePool/{0}/action/disable", CommonUtils.TrimUriUrnPrefix(resourcePoolId)));
         try
         {
            // Disable mirrors Enable: a bodiless POST to the disable action for the trimmed pool
            // id.
            this.Client.RestClient.PostForMessage(uri, request);
            }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
            }
         }
      /// <summary>
      /// Migrates virtual machines from one resource pool to another.
      ///</summary>
      /// <param name="sourceResourcePoolId">ResourcePool Id from which virtual machines are to be migrated. </param>
      /// <param name="vmRef">Virtual machine references to be migrated to the destination resource pool. </param>
      /// <param name="destinationResourcePoolRef">Resource pool reference to which virtual machines are to be migrated. </param>
      /// <returns>void</returns>
      public virtual void MigrateVmToResourcePool(System.String sourceResourcePoolId, EvteTo.VimAutomation.Cloud.Views.Reference vmRef, EvteTo.VimAutomation.Cloud.Views.VimObjectRef destinationResourcePoolRef)
      {
         // Blocking form. It starts the migration and then waits on the returned Task until the
         // server reports completion.
         Task task = MigrateVmToResourcePool_Task(sourceResourcePoolId, vmRef, destinationResourcePoolRef);
         task.Wait();
         }

      /// <summary>
      /// Migrates virtual machines from one resource pool to another.
      ///</summary>
      /// <param name="sourceResourcePoolId">ResourcePool Id from which virtual machines are to be migrated. </param>
      /// <param name="vmRef">Virtual machine references to be migrated to the destination resource pool. </param>
      /// <param name="destinationResourcePoolRef">Resource pool reference to which virtual machines are to be migrated. </param>
      /// <returns>Task</returns>
      public virtual Task MigrateVmToResourcePool_Task(System.String sourceResourcePoolId, EvteTo.VimAutomation.Cloud.Views.Reference vmRef, EvteTo.VimAutomation.Cloud.Views.VimObjectRef destinationResourcePoolRef)
      {
         Types.MigrateParamsType schemaObject = null;
         string uri = CommonUtils.BuildUrl(Href, string.Format("resourcePool/{0}/action/migrateVms", CommonUtils.TrimUriUrnPrefix(sourceResourcePoolId)));
         schemaObject = new Types.MigrateParamsType();
         // Only one VM reference is sent per call, wrapped in a one-element array. vmRef and
         // destinationResourcePoolRef must be non-null. Their GetSchemaObject calls run outside
         // the try block, so a null argument surfaces as an unconverted NullReferenceException.
         schemaObject.VmRef = new Types.ReferenceType[] { (Types.ReferenceType)vmRef.GetSchemaObject() };
         schemaObject.ResourcePoolRef = (Types.VimObjectRefType)destinationResourcePoolRef.GetSchemaObject();
         Types.TaskType taskResponse = null;
         try
         {
            // The server answers with a task describing the migration, not with the migrated VMs.
            taskResponse = this.Client.RestClient.PostForObject<Types.TaskType >(uri, schemaObject);
            }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
            }
         // The returned Task only tracks the server-side job. Completion is known only after
         // waiting on it.
         Task task = new Task(taskResponse, this.Client);
         return task;
         }
      /// <summary>
      /// When a virtual machine is deleted, the vCloud account remains. The operation removes the vCloud account for a VM that is stranded after a virtual machine has been deleted.
      ///</summary>
      /// <returns>void</returns>
      public virtual void DeleteStrandedItems()
      {
         // Blocking form. It issues the delete and waits for the resulting task to finish.
         Task task = DeleteStrandedItems_Task();
         task.Wait();
         }

      /// <summary>
      /// When a virtual machine is deleted, the vCloud account remains. The operation removes the vCloud account for a VM that is stranded after a virtual machine has been deleted.
      ///</summary>
      /// <returns>Task</returns>
      public virtual Task DeleteStrandedItems_Task()
      {
         string uri = CommonUtils.BuildUrl(Href, "/strandedItems");
         // Execute is used because this is a DELETE that still returns a body. The callback sets
         // the Accept header for TaskType, and the extractor converts the response into that type.
         Spring.Rest.Client.Support.AcceptHeaderRequestCallback requestCallback = 
            new Spring.Rest.Client.Support.AcceptHeaderRequestCallback(typeof(Types.TaskType), this.Client.RestClient.MessageConverters);
         Spring.Rest.Client.Support.MessageConverterResponseExtractor<Types.TaskType> responseExtractor = 
            new Spring.Rest.Client.Support.MessageConverterResponseExtractor<Types.TaskType>(this.Client.RestClient.MessageConverters);
         Types.TaskType taskResponse = null;
         try
         {
            // Any exception thrown during Execute is converted below, like every other call here.
            taskResponse = Client.RestClient.Execute<Types.TaskType>(uri, HttpMethod.DELETE, requestCallback, responseExtractor);
            }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
            }
         Task task = new Task(taskResponse, this.Client);
         return task;
         }
      #endregion
         #region Constructors

      internal VMWExtension(Types.VMWExtensionType schemaObject, CloudClient client)
         : base(schemaObject, client) 
      {
         // Populating in the constructor means a view built from a server response is usable at
         // once.
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// This type has no fields of its own. Populating only fills the base members and then
      /// applies the href default.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         Types.VMWExtensionType schemaObject = (Types.VMWExtensionType)schemaObjectData;

         // Runs last, so a server object that arrived without an href still gets the default
         // extension URL.
         AfterUpdateFromServer();
      }


      public VMWExtension(string href, CloudClient client)
         : base(href, client)
      {
      }


      /// <summary>
      /// Default constructor.
      /// </summary>
      public VMWExtension()
      {
      }

      #endregion

      #region Public Properties
      #endregion

      #region Internal Conversion

      /// <summary>
      /// Only the inherited members are serialized, because this view adds no fields of its own.
      /// </summary>
      internal override System.Object GetSchemaObject()
      {
         Types.VMWExtensionType schemaObject = new Types.VMWExtensionType();

         schemaObject.type = this.Type;
         
         schemaObject.href = this.Href;
         
         schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               schemaObject.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }

         return schemaObject;
      }

      #endregion


      #region Update operation

      /// <summary>
      /// Re-reads this resource from its href and overwrites the view's data with the server's
      /// current state.
      /// </summary>
      public override void UpdateViewData()
      {
         Types.VMWExtensionType resultSchemaObject;
         try
         {
            resultSchemaObject = this.Client.RestClient.GetForObject<Types.VMWExtensionType>(this.GetHref());
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         // Populating happens only after a successful GET. A failed fetch leaves the existing data
         // untouched.
         PopulateFromSchemaObject(resultSchemaObject, this.Client);
      }

      #endregion 

      #region Create operation
      /// <summary>
      /// Creates an External Network. 
      ///</summary>
      /// <param name="vMWExternalNetwork">External Network object</param>
      /// <returns>VMWExternalNetwork</returns>
      public virtual VMWExternalNetwork CreateExternalnet(VMWExternalNetwork vMWExternalNetwork)
      {
         // The view is converted to its wire type before the POST. The target URL is composed from
         // the base address, this Href and the fixed collection path.
         Types.VMWExternalNetworkType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.VMWExternalNetworkType>(vMWExternalNetwork);
         Types.VMWExternalNetworkType responseEntity;
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/extension/externalnets");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.VMWExternalNetworkType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         // The caller receives a new view built from the server's response, not the object that
         // was passed in.
         VMWExternalNetwork viewResult = new VMWExternalNetwork(responseEntity, this.Client);
         return viewResult;
      }
      /// <summary>
      /// Creates a NetworkPool in vCloud Director.
      ///</summary>
      /// <param name="vMWNetworkPool">NetworkPool object</param>
      /// <returns>VMWNetworkPool</returns>
      public virtual VMWNetworkPool CreateNetworkPool(VMWNetworkPool vMWNetworkPool)
      {
         Types.VMWNetworkPoolType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.VMWNetworkPoolType>(vMWNetworkPool);
         Types.VMWNetworkPoolType responseEntity;
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/extension/networkPools");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.VMWNetworkPoolType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         VMWNetworkPool viewResult = new VMWNetworkPool(responseEntity, this.Client);
         return viewResult;
      }
      /// <summary>
      /// Creates a Provider Virtual Datacenter (vDC) from an existing vCenter Server resource pool. 
      /// Obsolete since version 5.1! Use CreateProvidervdcsparam instead.
      ///</summary>
      /// <param name="vMWProviderVdc">Provider Virtual Datacenter object</param>
      /// <returns>VMWProviderVdc</returns>
      public virtual VMWProviderVdc CreateProvidervdc(VMWProviderVdc vMWProviderVdc)
      {
         // The warning is written before the request, and the operation then proceeds as normal.
         DeprecationWarningWriter.SendWarningClientSide(
            "This operation is obsolete. It will be removed in a future release. "
            + "For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. "
            + "The following additional information is available: " + "Since version 5.1 createProviderVdcParams should be used.", true);
         Types.VMWProviderVdcType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.VMWProviderVdcType>(vMWProviderVdc);
         Types.VMWProviderVdcType responseEntity;
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/extension/providervdcs");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.VMWProviderVdcType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         VMWProviderVdc viewResult = new VMWProviderVdc(responseEntity, this.Client);
         return viewResult;
      }
      /// <summary>
      /// Creates a Provider Virtual Datacenter (vDC) from an existing vCenter Server resource pool. 
      ///</summary>
      /// <param name="vMWProviderVdcParams">Provider Virtual Datacenter Params </param>
      /// <returns>VMWProviderVdc</returns>
      public virtual VMWProviderVdc CreateProvidervdcsparam(VMWProviderVdcParams vMWProviderVdcParams)
      {
         // The request is sent as a params type, but the response is read as VMWProviderVdcType
         // and wrapped in a VMWProviderVdc view.
         Types.VMWProviderVdcParamsType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.VMWProviderVdcParamsType>(vMWProviderVdcParams);
         Types.VMWProviderVdcType responseEntity;
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/extension/providervdcsparams");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.VMWProviderVdcType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         VMWProviderVdc viewResult = new VMWProviderVdc(responseEntity, this.Client);
         return viewResult;
      }
      /// <summary>
      /// This object catalogs the extension services of an individual EvteTo partner and stores authorization information for the service. An instance of this resource type exists for each registered service.
      ///</summary>
      /// <param name="adminService">Represents an extension service in the vCloud Director installation. </param>
      /// <returns>AdminService</returns>
      public virtual AdminService CreateService(AdminService adminService)
      {
         // Registers a service by posting its description and returns a view of the server's
         // stored copy.
         Types.AdminServiceType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.AdminServiceType>(adminService);
         Types.AdminServiceType responseEntity;
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/extension/service");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.AdminServiceType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         AdminService viewResult = new AdminService(responseEntity, this.Client);
         return viewResult;
      }
      #endregion

      #region Get operation
      /// <summary>
      /// Gets the license report. It lists all licenses used by vCloud and by vSphere (because of vCloud). 
      /// Obsolete since version 5.5!
      ///</summary>
      /// <param name="id">LicensingReport Id. </param>
      /// <returns>LicensingReport</returns>
      public virtual LicensingReport GetLicensingReport(string id)
      {
         // The warning is written first, and the report is still fetched afterwards.
         DeprecationWarningWriter.SendWarningClientSide(
            "This operation is obsolete. It will be removed in a future release. "
            + "For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. "
            + "The following additional information is available: " + "since 5.5 since this API does not scale with large number of Virtual Machines, use instead paginated queries 'licensingReport', 'licensingReportSample', 'licensingManagedServer', 'licensingVirtualMachine'", true);
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/licensing/report/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            // GetView resolves the URL to a view. The cast throws InvalidCastException if the
            // server returns another type. That cast sits inside the try block, so the error is
            // converted like transport errors.
            LicensingReport result = (LicensingReport)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// This operation catalogs the license reports. It lists all licenses used by vCloud and by vSphere (because of vCloud). 
      /// Obsolete since version 5.5!
      ///</summary>
      /// <returns>LicensingReportList</returns>
      public virtual LicensingReportList GetLicensingReports()
      {
         DeprecationWarningWriter.SendWarningClientSide(
            "This operation is obsolete. It will be removed in a future release. "
            + "For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. "
            + "The following additional information is available: " + "since 5.5 since its associated API does not scale with large number of Virtual Machines, use instead paginated queries 'licensingReport', 'licensingReportSample', 'licensingManagedServer', 'licensingVirtualMachine'", true);
         // Lists every report under this extension's licensing path. The same warning applies as
         // for a single report.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/licensing/reports");
         try
         {
            LicensingReportList result = (LicensingReportList)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Retrieves a list of virtual machine references that are contained in a specified resource pool.
      ///</summary>
      /// <param name="resourcePoolId">ResourcePool Id </param>
      /// <returns>Container</returns>
      public virtual Container GetResourcePoolVmList(string resourcePoolId)
      {
         // The id is inserted into the path between the pool segment and vmList. The result is a
         // container of VM references, not full VM views.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/resourcePool/" + Util.CommonUtils.TrimUriUrnPrefix(resourcePoolId) + "/vmList");
         try
         {
            Container result = (Container)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Retrieve a list of resource pools that back a specified organization vDC.
      ///</summary>
      /// <param name="vdcId">OrgVdc Id. </param>
      /// <returns>OrganizationResourcePoolSet</returns>
      public virtual OrganizationResourcePoolSet GetVdcResourcePools(string vdcId)
      {
         // Returns the set of resource pools backing the given org vDC, built from the vdc segment
         // of this extension's URL.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/vdc/" + Util.CommonUtils.TrimUriUrnPrefix(vdcId) + "/resourcePools");
         try
         {
            OrganizationResourcePoolSet result = (OrganizationResourcePoolSet)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// This resource represents a task that is in progress. The task will have empty href if it is already completed. Use /task/{taskId} to get info about the underlying task that was blocked.
      ///</summary>
      /// <param name="id">BlockingTask Id </param>
      /// <returns>BlockingTask</returns>
      public virtual BlockingTask GetBlockingTask(string id)
      {
         // The returned task has an empty href once it has completed, so callers must check before
         // following it.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/blockingTask/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            BlockingTask result = (BlockingTask)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Returns a list of blocking tasks
      ///</summary>
      /// <returns>References</returns>
      public virtual References GetBlockingTasks()
      {
         // Returns references only. Each blocking task must be fetched separately, for example
         // through GetBlockingTask.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/blockingTasks");
         try
         {
            References result = (References)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Retrieve information about a specific managed datastore from the extension namespace.
      ///</summary>
      /// <param name="id">Datastore Id. </param>
      /// <returns>Datastore</returns>
      public virtual Datastore GetDatastore(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/datastore/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            Datastore result = (Datastore)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// This resource represents a reference to all managed datastores from the extension namespace.
      ///</summary>
      /// <returns>References</returns>
      public virtual References GetDatastores()
      {
         // Returns references to every managed datastore. Use GetDatastore for the details of one.
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/datastores");
         try
         {
            References result = (References)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the Network reference list 
      ///</summary>
      /// <returns>VMWExternalNetworkReferences</returns>
      public virtual VMWExternalNetworkReferences GetExternalNetworkReferences()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/externalNetworkReferences");
         try
         {
            VMWExternalNetworkReferences result = (VMWExternalNetworkReferences)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// This resource represents an External Network resource within vCloud Director. It represents the external network that is backed by a vCenter Server portgroup.
      ///</summary>
      /// <param name="id">ExternalNetwork Id </param>
      /// <returns>VMWExternalNetwork</returns>
      public virtual VMWExternalNetwork GetExternalnet(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/externalnet/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            VMWExternalNetwork result = (VMWExternalNetwork)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the Hosts reference list 
      ///</summary>
      /// <returns>VMWHostReferences</returns>
      public virtual VMWHostReferences GetHostReferences()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/hostReferences");
         try
         {
            VMWHostReferences result = (VMWHostReferences)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Retrieve information about a specific host from the extension namespace.
      ///</summary>
      /// <param name="id">Host Id. </param>
      /// <returns>Host</returns>
      public virtual Host GetHost(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/host/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            Host result = (Host)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the vCloud Director network pool reference list 
      ///</summary>
      /// <returns>VMWNetworkPoolReferences</returns>
      public virtual VMWNetworkPoolReferences GetNetworkPoolReferences()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/networkPoolReferences");
         try
         {
            VMWNetworkPoolReferences result = (VMWNetworkPoolReferences)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets a NetworkPool from vCloud Director
      ///</summary>
      /// <param name="id">NetworkPool Id. </param>
      /// <returns>VMWNetworkPool</returns>
      public virtual VMWNetworkPool GetNetworkPool(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/networkPool/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            VMWNetworkPool result = (VMWNetworkPool)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the ProviderVDC reference list 
      ///</summary>
      /// <returns>VMWProviderVdcReferences</returns>
      public virtual VMWProviderVdcReferences GetProviderVdcReferences()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/providerVdcReferences");
         try
         {
            VMWProviderVdcReferences result = (VMWProviderVdcReferences)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the Provider VDC 
      ///</summary>
      /// <param name="id">ProviderVdc Id. </param>
      /// <returns>VMWProviderVdc</returns>
      public virtual VMWProviderVdc GetProvidervdc(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/providervdc/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            VMWProviderVdc result = (VMWProviderVdc)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the Provider Vdc Storage profiles 
      ///</summary>
      /// <param name="id">StorageProvider Id. </param>
      /// <returns>VMWProviderVdcStorageProfile</returns>
      public virtual VMWProviderVdcStorageProfile GetPvdcStorageProfile(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/pvdcStorageProfile/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            VMWProviderVdcStorageProfile result = (VMWProviderVdcStorageProfile)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// A list of service resources.
      ///</summary>
      /// <returns>ExtensionServices</returns>
      public virtual ExtensionServices GetService()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/service");
         try
         {
            // The list form and the single form share the service path. The no-argument overload
            // returns all registered services.
            ExtensionServices result = (ExtensionServices)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// This object catalogs the extension services of an individual EvteTo partner and stores authorization information for the service. An instance of this resource type exists for each registered service.
      ///</summary>
      /// <param name="id">AdminService Id. </param>
      /// <returns>AdminService</returns>
      public virtual AdminService GetService(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/service/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            AdminService result = (AdminService)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Get system setting
      ///</summary>
      /// <returns>SystemSettings</returns>
      public virtual SystemSettings GetSettings()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/settings");
         try
         {
            // Reads the system-wide settings exposed under this extension's settings path.
            SystemSettings result = (SystemSettings)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the StrandedItem resource 
      ///</summary>
      /// <param name="id">StrandedItem Id. </param>
      /// <returns>StrandedItem</returns>
      public virtual StrandedItem GetStrandedItem(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/strandedItem/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            StrandedItem result = (StrandedItem)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the VimServerType reference list 
      ///</summary>
      /// <returns>VMWVimServerReferences</returns>
      public virtual VMWVimServerReferences GetVimServerReferences()
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/vimServerReferences");
         try
         {
            VMWVimServerReferences result = (VMWVimServerReferences)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Gets the VimServerType resource 
      ///</summary>
      /// <param name="id">VimServer Id. </param>
      /// <returns>VimServer</returns>
      public virtual VimServer GetVimServer(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/vimServer/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            VimServer result = (VimServer)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      /// <summary>
      /// Retrieves a vSphere vCenter Server network shield object.
      ///</summary>
      /// <param name="id">Vsm Id. </param>
      /// <returns>ShieldManager</returns>
      public virtual ShieldManager GetVsm(string id)
      {
         string requestUri = Util.CommonUtils.BuildUrl(this.Href, "/vsm/" + Util.CommonUtils.TrimUriUrnPrefix(id));
         try
         {
            ShieldManager result = (ShieldManager)Client.GetView(requestUri);
            return result;
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client); ;
         }
      }
      #endregion

      #region Custom_Operation 
      /// <summary>
      /// Register Shield Manager and VimServer with ShieldManager's login credentials
      //</summary>
      /// <param name="shieldManager">ShieldManager </param>
      /// <param name="vimServer">VimServer </param>
      /// <returns>RegisterVimServerParams</returns>
      public virtual RegisterVimServerParams Registervimserver(ShieldManager shieldManager, VimServer vimServer)
      {
         // Wraps both views into one params object, so a single POST registers the shield manager
         // and the vim server together.
         Types.RegisterVimServerParamsType request = new Types.RegisterVimServerParamsType();
         // Each view is converted separately to its own wire type before being placed in the
         // request.
         request.ShieldManager = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.ShieldManagerType>(shieldManager);
         request.VimServer = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.VimServerType>(vimServer);
         Types.RegisterVimServerParamsType responseEntity;

         // Both overloads post to the same registervimserver action URL.
         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/action/registervimserver");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.RegisterVimServerParamsType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         // Returns a view of what the server echoes back, not the request that was sent.
         RegisterVimServerParams viewResult = new RegisterVimServerParams(responseEntity, this.Client);
         return viewResult;
      }
      /// <summary>
      /// Register Shield Manager and VimServer with ShieldManager's login credentials
      //</summary>
      /// <param name="registerVimServerParams">Represents Register VimServer request data. </param>
      /// <returns>RegisterVimServerParams</returns>
      public virtual RegisterVimServerParams Registervimserver(RegisterVimServerParams registerVimServerParams)
      {
         // This overload takes ready-made params and converts them as a whole, without building
         // the request field by field.
         Types.RegisterVimServerParamsType request = Util.CommonUtils.ConvertSingleObjectToSchemaObject<Types.RegisterVimServerParamsType>(registerVimServerParams);
         Types.RegisterVimServerParamsType responseEntity;

         string uri = Util.CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/action/registervimserver");
         try
         {
            responseEntity = this.Client.RestClient.PostForObject<Types.RegisterVimServerParamsType>(uri, request);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, this.Client);
         }
         RegisterVimServerParams viewResult = new RegisterVimServerParams(responseEntity, this.Client);
         return viewResult;
      }
      #endregion 
   }
}
