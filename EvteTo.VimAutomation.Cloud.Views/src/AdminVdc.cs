using System.Xml;

using Spring.Http;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;

using EvteTo.VimAutomation.Cloud.Views.Util;

using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Views
{
	/// <summary>
	/// Complex type that represents an organization virtual data center.  This type expands on the base VdcType with properties related to resource allocation and resource guarantees. To support resource guarantees, an organization virtual data center is backed by a provider virtual data center.
	/// </summary>
	public class AdminVdc : Vdc
	{
		/// <summary>
		/// Nullable fields stay null when the server left the element out (its Specified flag was
		/// false). GetSchemaObject then sends them back as unspecified instead of as zero or false.
		/// </summary>
		private System.Nullable<double> _resourceGuaranteedMemory;
		private System.Nullable<double> _resourceGuaranteedCpu;
		private System.Nullable<long> _vCpuInMhz;
		private System.Nullable<bool> _isThinProvision;
		private Reference _networkPoolReference;
		private VendorServices _vendorServices;
		private Reference _providerVdcReference;
		private System.Nullable<bool> _usesFastProvisioning;
		/// <summary>
		/// This is a plain bool, not nullable, so a value the server left out reads as false and is
		/// always sent back by GetSchemaObject.
		/// </summary>
		private bool _overCommitAllowed;

		/// <summary>
		/// Creates a view object from a given schema object. The state of the view is populated from the supplied schema object.
		/// </summary>
		/// <param name="schemaObject">The schema object that determines the state of this view object. </param>
		/// <param name="client">CloudClient used to contact the server. Downward navigation links will use this client.</param><exclude/>
		internal AdminVdc(EvteTo.VimAutomation.Cloud.Schema.AdminVdcType schemaObject, CloudClient client) : base(schemaObject, client)
		{
			// Fills the AdminVdc fields from the same schema object once the base constructor has
			// run.
			PopulateFromSchemaObject(schemaObject, client);
		}

		/// <exclude/>
		internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
		{
			// The base call fills the inherited Vdc fields first. The cast below requires the
			// object to be an AdminVdcType; any other type throws InvalidCastException.
			base.PopulateFromSchemaObject(schemaObjectData, client);

			EvteTo.VimAutomation.Cloud.Schema.AdminVdcType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AdminVdcType)schemaObjectData;

			// Each nullable field is copied only when its Specified flag is set. Otherwise it
			// keeps whatever value it already held, which on a refresh is the earlier value, not
			// null.
			if (schemaObject.ResourceGuaranteedMemorySpecified) _resourceGuaranteedMemory = schemaObject.ResourceGuaranteedMemory;
			if (schemaObject.ResourceGuaranteedCpuSpecified) _resourceGuaranteedCpu = schemaObject.ResourceGuaranteedCpu;
			if (schemaObject.VCpuInMhzSpecified) _vCpuInMhz = schemaObject.VCpuInMhz;
			if (schemaObject.IsThinProvisionSpecified) _isThinProvision = schemaObject.IsThinProvision;
			// References and vendor services are converted with the same client, so navigation
			// from them goes to the same server.
			_networkPoolReference = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.NetworkPoolReference, client);
			_vendorServices = SchemaConvertable.ConvertFromSchemaObject<VendorServices>(schemaObject.VendorServices, client);
			_providerVdcReference = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.ProviderVdcReference, client);
			if (schemaObject.UsesFastProvisioningSpecified) _usesFastProvisioning = schemaObject.UsesFastProvisioning;
			// The schema has no Specified flag for OverCommitAllowed, so it is copied as is every
			// time.
			_overCommitAllowed = schemaObject.OverCommitAllowed;

			// Runs last, so the hook sees every field already populated from this schema object.
			AfterUpdateFromServer();
		}

		/// <summary>
		/// Binds the view to an href and client without loading anything. The fields stay unset
		/// until UpdateViewData or another populate call fills them.
		/// </summary>
		public AdminVdc(string href, CloudClient client) : base(href, client) {}

		public AdminVdc() : base() {}

		/// <summary>
		/// Gets or sets The guaranteed minimum allocation that is reserved by the system for this VDC, expressed as a floating-point number.
		/// </summary>
		public System.Nullable<double> ResourceGuaranteedMemory
		{
			get { return _resourceGuaranteedMemory; }
			set { _resourceGuaranteedMemory = value; }
		}
		/// <summary>
		/// Gets or sets The guaranteed minimum allocation that is reserved by the system for this VDC, expressed as a floating-point number.
		/// </summary>
		public System.Nullable<double> ResourceGuaranteedCpu
		{
			get { return _resourceGuaranteedCpu; }
			set { _resourceGuaranteedCpu = value; }
		}
		/// <summary>
		/// Gets or sets specifies the VCpu speed
		/// </summary>
		public System.Nullable<long> VCpuInMhz
		{
			get { return _vCpuInMhz; }
			set { _vCpuInMhz = value; }
		}
		/// <summary>
		/// Gets or sets True if this VDC stores virtual disks using a thin provisioning mechanism.
		/// </summary>
		public System.Nullable<bool> IsThinProvision
		{
			get { return _isThinProvision; }
			set { _isThinProvision = value; }
		}
		/// <summary>
		/// Gets or sets Reference to the network pool in the Provider VDC from which networks available in this VDC are allocated.
		/// </summary>
		public Reference NetworkPoolReference
		{
			get { return _networkPoolReference; }
			set { _networkPoolReference = value; }
		}
		/// <summary>
		/// Gets or sets vendor services supported by this virtual data center.  This element is reserved for future use.
		/// </summary>
		public VendorServices VendorServices
		{
			get { return _vendorServices; }
			set { _vendorServices = value; }
		}
		/// <summary>
		/// Gets or sets Reference to the provider VDC that backs this organization VDC.
		/// </summary>
		public Reference ProviderVdcReference
		{
			get { return _providerVdcReference; }
			set { _providerVdcReference = value; }
		}
		/// <summary>
		/// Gets or sets True if this VDC fast provisioning enabled
		/// </summary>
		public System.Nullable<bool> UsesFastProvisioning
		{
			get { return _usesFastProvisioning; }
			set { _usesFastProvisioning = value; }
		}
		/// <summary>
		/// Gets or sets True if requested limits on this VDC can exceed the underlying physical resources in the backing PVDC.
		/// </summary>
		public bool OverCommitAllowed
		{
			get { return _overCommitAllowed; }
			set { _overCommitAllowed = value; }
		}

		/// <exclude/>
		internal override object GetSchemaObject()
		{
			// Builds a new schema object from the current view state. UpdateServerData_Task
			// serializes this object as the PUT body, so every field set here is what the server
			// receives.
			EvteTo.VimAutomation.Cloud.Schema.AdminVdcType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AdminVdcType();

			schemaObject.id = this.Id;
			// Nullable view values map to value plus Specified flag. Null sets the flag to false
			// so the element is left out of the request instead of sent as a default.
			if (this.Status != null)
			{
				schemaObject.status = this.Status.Value;
				schemaObject.statusSpecified = true;
			}
			else schemaObject.statusSpecified = false;
			schemaObject.name = this.Name;
			schemaObject.type = this.Type;
			schemaObject.operationKey = this.OperationKey;
			schemaObject.href = this.Href;
			// The AnyAttr array is assigned by reference, not copied element by element.
			schemaObject.AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])this.AnyAttr);
			int index0;
			// A null view array leaves the schema array null. An empty array yields an empty
			// schema array of length 0.
			if (this.VCloudExtension != null)
			{
				schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
				for(index0 = 0; index0 < this.VCloudExtension.Length; index0++)
				{
					schemaObject.VCloudExtension[index0] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[index0].GetSchemaObject();
				}
			}
			int index1;
			if (this.Link != null)
			{
				schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
				for(index1 = 0; index1 < this.Link.Length; index1++)
				{
					schemaObject.Link[index1] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[index1].GetSchemaObject();
				}
			}
			schemaObject.Description = this.Description;
			// Nested views are converted only when present. A null one leaves the schema member at
			// its default.
			if (this.Tasks != null) schemaObject.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
			schemaObject.AllocationModel = this.AllocationModel;
			if (this.StorageCapacity != null) schemaObject.StorageCapacity = (EvteTo.VimAutomation.Cloud.Schema.CapacityWithUsageType)this.StorageCapacity.GetSchemaObject();
			if (this.ComputeCapacity != null) schemaObject.ComputeCapacity = (EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType)this.ComputeCapacity.GetSchemaObject();
			if (this.ResourceEntities != null) schemaObject.ResourceEntities = (EvteTo.VimAutomation.Cloud.Schema.ResourceEntitiesType)this.ResourceEntities.GetSchemaObject();
			if (this.AvailableNetworks != null) schemaObject.AvailableNetworks = (EvteTo.VimAutomation.Cloud.Schema.AvailableNetworksType)this.AvailableNetworks.GetSchemaObject();
			if (this.Capabilities != null) schemaObject.Capabilities = (EvteTo.VimAutomation.Cloud.Schema.CapabilitiesType)this.Capabilities.GetSchemaObject();
			// NicQuota and NetworkQuota are assigned directly with no Specified flag handling.
			schemaObject.NicQuota = this.NicQuota;
			schemaObject.NetworkQuota = this.NetworkQuota;
			if (this.UsedNetworkCount != null)
			{
				// UsedNetworkCount, VmQuota and IsEnabled follow the same null-means-unspecified
				// rule.
				schemaObject.UsedNetworkCount = this.UsedNetworkCount.Value;
				schemaObject.UsedNetworkCountSpecified = true;
			}
			else schemaObject.UsedNetworkCountSpecified = false;
			if (this.VmQuota != null)
			{
				schemaObject.VmQuota = this.VmQuota.Value;
				schemaObject.VmQuotaSpecified = true;
			}
			else schemaObject.VmQuotaSpecified = false;
			if (this.IsEnabled != null)
			{
				schemaObject.IsEnabled = this.IsEnabled.Value;
				schemaObject.IsEnabledSpecified = true;
			}
			else schemaObject.IsEnabledSpecified = false;
			if (this.VdcStorageProfiles != null) schemaObject.VdcStorageProfiles = (EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfilesType)this.VdcStorageProfiles.GetSchemaObject();
			// Same nullable-to-Specified rule as above, applied to the AdminVdc-specific fields.
			if (this.ResourceGuaranteedMemory != null)
			{
				schemaObject.ResourceGuaranteedMemory = this.ResourceGuaranteedMemory.Value;
				schemaObject.ResourceGuaranteedMemorySpecified = true;
			}
			else schemaObject.ResourceGuaranteedMemorySpecified = false;
			if (this.ResourceGuaranteedCpu != null)
			{
				schemaObject.ResourceGuaranteedCpu = this.ResourceGuaranteedCpu.Value;
				schemaObject.ResourceGuaranteedCpuSpecified = true;
			}
			else schemaObject.ResourceGuaranteedCpuSpecified = false;
			if (this.VCpuInMhz != null)
			{
				schemaObject.VCpuInMhz = this.VCpuInMhz.Value;
				schemaObject.VCpuInMhzSpecified = true;
			}
			else schemaObject.VCpuInMhzSpecified = false;
			if (this.IsThinProvision != null)
			{
				schemaObject.IsThinProvision = this.IsThinProvision.Value;
				schemaObject.IsThinProvisionSpecified = true;
			}
			else schemaObject.IsThinProvisionSpecified = false;
			if (this.NetworkPoolReference != null) schemaObject.NetworkPoolReference = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.NetworkPoolReference.GetSchemaObject();
			if (this.VendorServices != null) schemaObject.VendorServices = (EvteTo.VimAutomation.Cloud.Schema.VendorServicesType)this.VendorServices.GetSchemaObject();
			if (this.ProviderVdcReference != null) schemaObject.ProviderVdcReference = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.ProviderVdcReference.GetSchemaObject();
			if (this.UsesFastProvisioning != null)
			{
				schemaObject.UsesFastProvisioning = this.UsesFastProvisioning.Value;
				schemaObject.UsesFastProvisioningSpecified = true;
			}
			else schemaObject.UsesFastProvisioningSpecified = false;
			// Always sent, so false goes to the server explicitly even if it was never read from
			// it.
			schemaObject.OverCommitAllowed = this.OverCommitAllowed;
			return schemaObject;
		}

		/// <summary>
		/// Updates the view data with the latest values from the server.
		/// </summary>
		public override void UpdateViewData()
		{
			EvteTo.VimAutomation.Cloud.Schema.AdminVdcType schemaObject;
			try
			{
				// GET against the view's own href. Any failure, transport or deserialization, is
				// rethrown through ExceptionUtil so callers see one exception style.
				schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.AdminVdcType>(GetHref());
			} catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			// The refresh goes through the same populate path as construction, so the
			// Specified-flag rules above apply to the fresh data too.
			PopulateFromSchemaObject(schemaObject, Client);
		}

		/// <exclude/>
		protected internal override string GetRetrievalMetaUri()
		{
			// Template used to build operation URLs; {id} is filled from this view's identity by
			// CommonUtils.
			return "/admin/vdc/{id}";
		}




		/// <summary>
		/// Create a new edge gateway in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new edge gateway in this virtual data center. 
		/// </remarks>
		/// <param name="gateway">
		/// gateway type.
		/// 			
		/// </param>
		/// <returns>
		/// Gateway Type.
		/// 			
		/// </returns>
		/// <returns cref="Gateway">Gateway</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Gateway CreateEdgeGateway(EvteTo.VimAutomation.Cloud.Views.Gateway gateway)
		{
			// The caller's view is converted to its schema form before posting. The passed-in
			// object is not updated with the server's reply.
			EvteTo.VimAutomation.Cloud.Schema.GatewayType inputSchemaObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayType)EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.GatewayType>(gateway); 

			EvteTo.VimAutomation.Cloud.Schema.GatewayType outputSchemaObject;
			// Combines the client base address, this view's Href and the template into the full
			// edgeGateways URL.
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/edgeGateways");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.GatewayType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			// Returns a new view built from the server response. It carries server-assigned values
			// such as href, unlike the argument.
			EvteTo.VimAutomation.Cloud.Views.Gateway returnView = new EvteTo.VimAutomation.Cloud.Views.Gateway(outputSchemaObject, Client);
			return returnView;
		}



		/// <summary>
		/// Create a new metadata in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new metadata in this virtual data center. 
		/// </remarks>
		/// <param name="metadata">
		/// metadata type.
		/// 			
		/// </param>
		/// <returns>
		/// Task Type.
		/// 			
		/// </returns>
		/// <returns cref="Task">Task</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Task CreateMetadata_Task(EvteTo.VimAutomation.Cloud.Views.Metadata metadata)
		{
			// The server answers metadata creation with a task, not the metadata itself. Use
			// CreateMetadata to block until it finishes.
			EvteTo.VimAutomation.Cloud.Schema.MetadataType inputSchemaObject = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.MetadataType>(metadata); 

			EvteTo.VimAutomation.Cloud.Schema.TaskType outputSchemaObject;
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/metadata");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			EvteTo.VimAutomation.Cloud.Views.Task returnView = new EvteTo.VimAutomation.Cloud.Views.Task(outputSchemaObject, Client);
			return returnView;
		}



		/// <summary>
		/// Create a new metadata in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new metadata in this virtual data center. 
		/// </remarks>
		/// <param name="metadata">
		/// metadata type.
		/// 			
		/// </param>
		public void CreateMetadata(EvteTo.VimAutomation.Cloud.Views.Metadata metadata)
		{
			// Blocks until the server task completes. Wait is where a failed task surfaces to the
			// caller.
			EvteTo.VimAutomation.Cloud.Views.Task task = this.CreateMetadata_Task(metadata);
			task.Wait();
		}



		/// <summary>
		/// Create a new network in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new network in this virtual data center. 
		/// </remarks>
		/// <param name="orgVdcNetwork">
		/// New network type.
		/// 			
		/// </param>
		/// <returns>
		/// Network Type.
		/// 			
		/// </returns>
		/// <returns cref="OrgVdcNetwork">OrgVdcNetwork</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.OrgVdcNetwork CreateNetwork(EvteTo.VimAutomation.Cloud.Views.OrgVdcNetwork orgVdcNetwork)
		{
			EvteTo.VimAutomation.Cloud.Schema.OrgVdcNetworkType inputSchemaObject = (EvteTo.VimAutomation.Cloud.Schema.OrgVdcNetworkType)EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.OrgVdcNetworkType>(orgVdcNetwork); 

			EvteTo.VimAutomation.Cloud.Schema.OrgVdcNetworkType outputSchemaObject;
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/networks");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.OrgVdcNetworkType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			EvteTo.VimAutomation.Cloud.Views.OrgVdcNetwork returnView = new EvteTo.VimAutomation.Cloud.Views.OrgVdcNetwork(outputSchemaObject, Client);
			return returnView;
		}



		/// <summary>
		/// Create a new vdcStorageProfile in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new vdcStorageProfile in this virtual data center. 
		/// </remarks>
		/// <param name="updateVdcStorageProfiles">
		/// vdcStorageProfile type.
		/// 			
		/// </param>
		/// <returns>
		/// Task Type.
		/// 			
		/// </returns>
		/// <returns cref="Task">Task</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Task CreateVdcStorageProfile_Task(EvteTo.VimAutomation.Cloud.Views.UpdateVdcStorageProfiles updateVdcStorageProfiles)
		{
			// The server returns a task for storage profile changes. CreateVdcStorageProfile waits
			// for it.
			EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType inputSchemaObject = (EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType)EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.UpdateVdcStorageProfilesType>(updateVdcStorageProfiles); 

			EvteTo.VimAutomation.Cloud.Schema.TaskType outputSchemaObject;
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/vdcStorageProfiles");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			EvteTo.VimAutomation.Cloud.Views.Task returnView = new EvteTo.VimAutomation.Cloud.Views.Task(outputSchemaObject, Client);
			return returnView;
		}



		/// <summary>
		/// Create a new vdcStorageProfile in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Create a new vdcStorageProfile in this virtual data center. 
		/// </remarks>
		/// <param name="updateVdcStorageProfiles">
		/// vdcStorageProfile type.
		/// 			
		/// </param>
		public void CreateVdcStorageProfile(EvteTo.VimAutomation.Cloud.Views.UpdateVdcStorageProfiles updateVdcStorageProfiles)
		{
			// Blocking wrapper; returns only after the task finishes.
			EvteTo.VimAutomation.Cloud.Views.Task task = this.CreateVdcStorageProfile_Task(updateVdcStorageProfiles);
			task.Wait();
		}


		/// <summary>
		/// Delete this virtual datacenter.
		/// </summary>
		/// <remarks>
		/// This delete operation will fail unless all vApps and networks have been deleted from the virtual data center.
		/// </remarks>
		public Task Delete_Task()
		{
			// The Accept header advertises TaskType so the server answers the DELETE with a task
			// body that can be waited on.
			AcceptHeaderRequestCallback requestCallback = new AcceptHeaderRequestCallback(typeof(EvteTo.VimAutomation.Cloud.Schema.TaskType), Client.RestClient.MessageConverters);
			MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType> responseExtractor = new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
			EvteTo.VimAutomation.Cloud.Schema.TaskType responseEntity = null;

			
			try
			{
			// DELETE goes to Href itself, not to a composed operation URL. The server rejects it
			// while vApps or networks still exist in the VDC.
			responseEntity = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(this.Href, HttpMethod.DELETE, requestCallback, responseExtractor);
			} catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			// The task only tracks the deletion. This view is not cleared or changed.
			Task returnView = new Task(responseEntity, Client);
			return returnView;
		}


		/// <summary>
		/// Delete this virtual datacenter.
		/// </summary>
		/// <remarks>
		/// This delete operation will fail unless all vApps and networks have been deleted from the virtual data center.
		/// </remarks>
		public new void Delete()
		{
			// The new modifier hides the inherited Delete, so a call through a base-typed
			// reference does not reach this method.
			Task task = Delete_Task();
			task.Wait();
		}


		/// <summary>
		/// Updates an organization virtual data center.
		/// </summary>
		public Task UpdateServerData_Task()
		{
			// Snapshot of the view taken now. Changes made to properties after this call are not
			// part of the PUT.
			EvteTo.VimAutomation.Cloud.Schema.AdminVdcType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.AdminVdcType)GetSchemaObject();

			// Hook runs on the schema object before it is serialized, so any adjustment it makes
			// is what gets sent.
			BeforeUpdateServerData(schemaObject);

			// The request body is the full schema object, serialized with the client's message
			// converters as AdminVdcType.
			HttpEntityRequestCallback requestCallback = new HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.AdminVdcType), Client.RestClient.MessageConverters);
			MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType> responseExtractor = new MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.TaskType>(Client.RestClient.MessageConverters);
			EvteTo.VimAutomation.Cloud.Schema.TaskType responseEntity = null;

			
			try
			{
			// PUT replaces the VDC representation at Href. Fields left null go out unspecified
			// rather than cleared to defaults.
			responseEntity = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.TaskType>(this.Href, HttpMethod.PUT, requestCallback, responseExtractor);
			} catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			// The local view is not refreshed from the server. Call UpdateViewData after the task
			// finishes to see the stored state.
			Task returnView = new Task(responseEntity, Client);
			return returnView;
		}


		/// <summary>
		/// Updates an organization virtual data center.
		/// </summary>
		public new void UpdateServerData()
		{
			// Hides the inherited UpdateServerData; only calls through an AdminVdc reference reach
			// it.
			Task task = UpdateServerData_Task();
			task.Wait();
		}




		/// <summary>
		/// Retrieves the edge gateway entities in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// This method has no programmatic link. Use fixed reference from Linktype. 
		/// </remarks>
		/// <returns>
		/// Types representing the EdgeGateways in this virtual data center. 
		/// 
		/// 			
		/// </returns>
		/// <returns cref="Container">Container</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Container GetEdgeGateways()
		{
			string urlToCall;
			// The URL is built by appending to Href, not found among the server-provided links.
			urlToCall = CommonUtils.BuildUrl(Href, "/edgeGateways");
			try
			{
				// The cast is inside the try, so a view of an unexpected type is also passed
				// through ExceptionUtil.
				return (EvteTo.VimAutomation.Cloud.Views.Container)Client.GetView(urlToCall);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			
		}



		/// <summary>
		/// Retrieves the metadata associated with this virtual data center. 
		/// </summary>
		/// <remarks>
		/// This method has no programmatic link. Use fixed reference from Linktype. 
		/// </remarks>
		/// <returns>
		/// Type representing the metadata associated with this virtual data center. 
		/// 
		/// 			
		/// </returns>
		/// <returns cref="Metadata">Metadata</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Metadata GetMetadata()
		{
			string urlToCall;
			urlToCall = CommonUtils.BuildUrl(Href, "/metadata");
			try
			{
				return (EvteTo.VimAutomation.Cloud.Views.Metadata)Client.GetView(urlToCall);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			
		}



		/// <summary>
		/// Retrieves the networks entities in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// This method has no programmatic link. Use fixed reference from Linktype. 
		/// </remarks>
		/// <returns>
		/// Types representing the Networks in this virtual data center. 
		/// 
		/// 			
		/// </returns>
		/// <returns cref="Container">Container</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Container GetNetworks()
		{
			string urlToCall;
			urlToCall = CommonUtils.BuildUrl(Href, "/networks");
			try
			{
				return (EvteTo.VimAutomation.Cloud.Views.Container)Client.GetView(urlToCall);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			
		}



		/// <summary>
		/// Disables the virtual data center. 
		/// </summary>
		/// <remarks>
		/// Disables the virtual data center. 
		/// </remarks>
		public virtual void Disable()
		{
			// The enable and disable actions take no body, so null content is posted.
			object content = null;


			/* Construct parameters */
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/action/disable");
            try
            {
				// The response body is ignored and no task is returned or waited on. The method
				// returns once the POST itself succeeds.
				this.Client.RestClient.PostForMessage(tempHref, content);
            }
            catch (System.Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
		}



		/// <summary>
		/// Enables the virtual data center. 
		/// </summary>
		/// <remarks>
		/// Enables the virtual data center. 
		/// </remarks>
		public virtual void Enable()
		{
			object content = null;


			/* Construct parameters */
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/action/enable");
            try
            {
				// Mirrors Disable: same empty-body POST, to the enable action.
				this.Client.RestClient.PostForMessage(tempHref, content);
            }
            catch (System.Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
		}



		/// <summary>
		/// Deprecated on 13.06.2013. Register a vApp in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Deprecated on 13.06.2013. Use RegisterVAppParamsType as an input parameter. 
		/// </remarks>
		/// <param name="ovf">
		/// ovf of the vApp to be registered.
		/// 			
		/// </param>
		/// <param name="vsToVmxMap">
		/// List of vSphere entities ids and vmx paths.
		/// 			
		/// </param>
		/// <param name="externalNatIpMap">
		/// List of vSphere entities ids and external nat IPs.
		/// 			
		/// </param>
		/// <param name="ovfToVdcNetworkMap">
		/// List of network names.
		/// 			
		/// </param>
		/// <param name="nicIpMap">
		/// List of vSphere entities ids and nic IPs.
		/// 			
		/// </param>
		/// <param name="name">
		/// name of the vApp.
		/// 			
		/// </param>
		/// <param name="description">
		/// description of the vApp.
		/// 			
		/// </param>
		/// <returns>
		/// 				The response to this operations is a Task that will notify completion of this asynchronous call.
		/// 				Parameter is task type, used to return status of asynchronous operations, as well as the Task entities to which they are related.
		/// 				
		/// 			
		/// </returns>
		/// <returns cref="Task">Task</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Task RegisterVApp_Task(System.String ovf, EvteTo.VimAutomation.Cloud.Views.VsToVmxMapTypeEntry[] vsToVmxMap, EvteTo.VimAutomation.Cloud.Views.ExternalNatIpMapTypeEntry[] externalNatIpMap, EvteTo.VimAutomation.Cloud.Views.OvfToVdcNetworkMapTypeEntry[] ovfToVdcNetworkMap, EvteTo.VimAutomation.Cloud.Views.NicIpMapTypeEntry[] nicIpMap, System.String name, System.String description)
		{
			// Assembles the parameters from loose arguments. The overload taking
			// RegisterVAppParams posts the same schema type to the same action URL.
			EvteTo.VimAutomation.Cloud.Schema.RegisterVAppParamsType inputSchemaObject = new EvteTo.VimAutomation.Cloud.Schema.RegisterVAppParamsType(); 
			inputSchemaObject.Ovf = ovf;
			// Each view entry array is converted element by element to its schema counterpart.
			inputSchemaObject.VsToVmxMap = (EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry[])EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertArrayToSchemaObject<EvteTo.VimAutomation.Cloud.Views.VsToVmxMapTypeEntry, EvteTo.VimAutomation.Cloud.Schema.VsToVmxMapTypeEntry>(vsToVmxMap);
			inputSchemaObject.ExternalNatIpMap = (EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry[])EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertArrayToSchemaObject<EvteTo.VimAutomation.Cloud.Views.ExternalNatIpMapTypeEntry, EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry>(externalNatIpMap);
			inputSchemaObject.OvfToVdcNetworkMap = (EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry[])EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertArrayToSchemaObject<EvteTo.VimAutomation.Cloud.Views.OvfToVdcNetworkMapTypeEntry, EvteTo.VimAutomation.Cloud.Schema.OvfToVdcNetworkMapTypeEntry>(ovfToVdcNetworkMap);
			inputSchemaObject.NicIpMap = (EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry[])EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertArrayToSchemaObject<EvteTo.VimAutomation.Cloud.Views.NicIpMapTypeEntry, EvteTo.VimAutomation.Cloud.Schema.NicIpMapTypeEntry>(nicIpMap);
			// The lowercase name member is the schema attribute; Description is an element.
			inputSchemaObject.name = name;
			inputSchemaObject.Description = description; 

			EvteTo.VimAutomation.Cloud.Schema.TaskType outputSchemaObject;
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/action/registerVApp");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			EvteTo.VimAutomation.Cloud.Views.Task returnView = new EvteTo.VimAutomation.Cloud.Views.Task(outputSchemaObject, Client);
			return returnView;
		}



		/// <summary>
		/// Deprecated on 13.06.2013. Register a vApp in this virtual data center. 
		/// </summary>
		/// <remarks>
		/// Deprecated on 13.06.2013. Use RegisterVAppParamsType as an input parameter. 
		/// </remarks>
		/// <param name="ovf">
		/// ovf of the vApp to be registered.
		/// 			
		/// </param>
		/// <param name="vsToVmxMap">
		/// List of vSphere entities ids and vmx paths.
		/// 			
		/// </param>
		/// <param name="externalNatIpMap">
		/// List of vSphere entities ids and external nat IPs.
		/// 			
		/// </param>
		/// <param name="ovfToVdcNetworkMap">
		/// List of network names.
		/// 			
		/// </param>
		/// <param name="nicIpMap">
		/// List of vSphere entities ids and nic IPs.
		/// 			
		/// </param>
		/// <param name="name">
		/// name of the vApp.
		/// 			
		/// </param>
		/// <param name="description">
		/// description of the vApp.
		/// 			
		/// </param>
		public void RegisterVApp(System.String ovf, EvteTo.VimAutomation.Cloud.Views.VsToVmxMapTypeEntry[] vsToVmxMap, EvteTo.VimAutomation.Cloud.Views.ExternalNatIpMapTypeEntry[] externalNatIpMap, EvteTo.VimAutomation.Cloud.Views.OvfToVdcNetworkMapTypeEntry[] ovfToVdcNetworkMap, EvteTo.VimAutomation.Cloud.Views.NicIpMapTypeEntry[] nicIpMap, System.String name, System.String description)
		{
			// Blocks until the registration task finishes.
			EvteTo.VimAutomation.Cloud.Views.Task task = this.RegisterVApp_Task(ovf, vsToVmxMap, externalNatIpMap, ovfToVdcNetworkMap, nicIpMap, name, description);
			task.Wait();
		}



		/// <summary>
		/// Register a vApp in the vCloud Director system using links on the resources contained in a virtual datacenter. 
		/// </summary>
		/// <remarks>
		/// Register a vApp in the vCloud Director system using links on the resources contained in a virtual datacenter. 
		/// </remarks>
		/// <param name="registerVAppParams">
		/// The input parameters.
		/// 2.5 clients (api_version=5.5) should use this latest schema (api_version=5.5)
		/// 			
		/// </param>
		/// <returns>
		/// 				The response to this operations is a Task that will notify completion of this asynchronous call.
		/// 				Parameter is task type, used to return status of asynchronous operations, as well as the Task entities to which they are related.
		/// 				
		/// 			
		/// </returns>
		/// <returns cref="Task">Task</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Task RegisterVApp_Task(EvteTo.VimAutomation.Cloud.Views.RegisterVAppParams registerVAppParams)
		{
			// The caller supplies a ready RegisterVAppParams view, converted as a whole.
			EvteTo.VimAutomation.Cloud.Schema.RegisterVAppParamsType inputSchemaObject = (EvteTo.VimAutomation.Cloud.Schema.RegisterVAppParamsType)EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.RegisterVAppParamsType>(registerVAppParams); 

			EvteTo.VimAutomation.Cloud.Schema.TaskType outputSchemaObject;
			string tempHref = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/vdc/{id}/action/registerVApp");
			try
			{
				outputSchemaObject = Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.TaskType>(tempHref, inputSchemaObject);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			EvteTo.VimAutomation.Cloud.Views.Task returnView = new EvteTo.VimAutomation.Cloud.Views.Task(outputSchemaObject, Client);
			return returnView;
		}

	}
}
