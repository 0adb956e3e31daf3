/*
 * Wraps a virtual data center from the cloud REST API as a view object, copying data both ways
 * between this class and the generated VdcType schema class. PopulateFromSchemaObject copies
 * server data into private fields, and GetSchemaObject builds a fresh VdcType from the public
 * properties. UpdateViewData and the action methods call Client.RestClient, then turn each
 * response schema object into a view such as VApp, VAppTemplate, Media or Disk. Every REST call is
 * wrapped so that any exception passes through ExceptionUtil.ConvertException before it is
 * rethrown. The shorter action overloads pass null for the arguments they leave out and forward to
 * the full overloads.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Linq.Expressions;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
	/// <summary>
	/// View for one virtual data center. Inherited members such as Id, Name, Href, Link, Tasks and
	/// Client come from Entity; this class adds the data-center fields and the operations that are
	/// posted under the data center's href.
	/// </summary>
	public class Vdc : Entity
	{
		/// <summary>
		/// Nullable so that an absent status in the schema object can be told apart from a real
		/// value; GetSchemaObject maps null back to statusSpecified = false.
		/// </summary>
		private int? _status;
		private string _allocationModel;
		private CapacityWithUsage _storageCapacity;
		private ComputeCapacity _computeCapacity;
		private ResourceEntities _resourceEntities;
		private AvailableNetworks _availableNetworks;
		private Capabilities _capabilities;
		/// <summary>
		/// NicQuota and NetworkQuota are plain ints, unlike VmQuota and UsedNetworkCount, because
		/// the schema copy has no Specified flag for them; GetSchemaObject always writes them, so
		/// the default of 0 is sent when nothing was set.
		/// </summary>
		private int _nicQuota;
		private int _networkQuota;
		/// <summary>
		/// Nullable for the same reason as _status: each is filled only when the schema object's
		/// matching Specified flag is true.
		/// </summary>
		private int? _usedNetworkCount;
		private int? _vmQuota;
		private bool? _isEnabled;
		private VdcStorageProfiles _vdcStorageProfiles;

		/// <summary>
		/// Builds a fully populated view from a schema object the server returned. Both the base
		/// constructor and PopulateFromSchemaObject receive the same schema object and client.
		/// </summary>
		internal Vdc(VdcType schemaObject, CloudClient client) : base(schemaObject, client)
		{
			PopulateFromSchemaObject(schemaObject, client);
		}

		/// <summary>
		/// Copies a VdcType into the fields. Callers must pass a VdcType, since the cast below
		/// throws InvalidCastException for any other object. UpdateViewData also calls this after
		/// each fetch.
		/// </summary>
		internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
		{
			// The base call runs first and fills the inherited members (id, name, links and so on)
			// before the data-center fields are set.
			base.PopulateFromSchemaObject(schemaObjectData, client);
			VdcType vdcType = (VdcType)schemaObjectData;
			// Optional values are copied only when the schema object's Specified flag is true;
			// status, UsedNetworkCount, VmQuota and IsEnabled all follow this pattern.
			if (vdcType.statusSpecified)
			{
				_status = vdcType.status;
			}
			_allocationModel = vdcType.AllocationModel;
			// Nested schema objects are turned into view objects through SchemaConvertable, with
			// the client passed along to each view.
			_storageCapacity = SchemaConvertable.ConvertFromSchemaObject<CapacityWithUsage>(vdcType.StorageCapacity, client);
			_computeCapacity = SchemaConvertable.ConvertFromSchemaObject<ComputeCapacity>(vdcType.ComputeCapacity, client);
			_resourceEntities = SchemaConvertable.ConvertFromSchemaObject<ResourceEntities>(vdcType.ResourceEntities, client);
			_availableNetworks = SchemaConvertable.ConvertFromSchemaObject<AvailableNetworks>(vdcType.AvailableNetworks, client);
			_capabilities = SchemaConvertable.ConvertFromSchemaObject<Capabilities>(vdcType.Capabilities, client);
			// Copied without a check, because these two schema fields have no Specified flag.
			_nicQuota = vdcType.NicQuota;
			_networkQuota = vdcType.NetworkQuota;
			if (vdcType.UsedNetworkCountSpecified)
			{
				_usedNetworkCount = vdcType.UsedNetworkCount;
			}
			if (vdcType.VmQuotaSpecified)
			{
				_vmQuota = vdcType.VmQuota;
			}
			if (vdcType.IsEnabledSpecified)
			{
				_isEnabled = vdcType.IsEnabled;
			}
			_vdcStorageProfiles = SchemaConvertable.ConvertFromSchemaObject<VdcStorageProfiles>(vdcType.VdcStorageProfiles, client);
			// Runs only after every field has been assigned, so the hook sees the complete new
			// state.
			AfterUpdateFromServer();
		}

		/// <summary>
		/// Creates a view that knows only its href. The data-center fields stay at their defaults
		/// until UpdateViewData fetches and fills them.
		/// </summary>
		public Vdc(string href, CloudClient client) : base(href, client)
		{
		}

		/// <summary>
		/// Parameterless constructor. Nothing is populated, and no client is set by this class.
		/// </summary>
		public Vdc()
		{
		}

		public int? Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public string AllocationModel
		{
			get { return _allocationModel; }
			set { _allocationModel = value; }
		}

		public CapacityWithUsage StorageCapacity
		{
			get { return _storageCapacity; }
			set { _storageCapacity = value; }
		}

		public ComputeCapacity ComputeCapacity
		{
			get { return _computeCapacity; }
			set { _computeCapacity = value; }
		}

		public ResourceEntities ResourceEntities
		{
			get { return _resourceEntities; }
			set { _resourceEntities = value; }
		}

		public AvailableNetworks AvailableNetworks
		{
			get { return _availableNetworks; }
			set { _availableNetworks = value; }
		}

		public Capabilities Capabilities
		{
			get { return _capabilities; }
			set { _capabilities = value; }
		}

		/// <summary>
		/// Not nullable, so an unset quota reads as 0 and GetSchemaObject sends it as 0.
		/// </summary>
		public int NicQuota
		{
			get { return _nicQuota; }
			set { _nicQuota = value; }
		}

		public int NetworkQuota
		{
			get { return _networkQuota; }
			set { _networkQuota = value; }
		}

		/// <summary>
		/// Null means the server did not report a value, or none was set; GetSchemaObject then
		/// sends the field as not specified.
		/// </summary>
		public int? UsedNetworkCount
		{
			get { return _usedNetworkCount; }
			set { _usedNetworkCount = value; }
		}

		public int? VmQuota
		{
			get { return _vmQuota; }
			set { _vmQuota = value; }
		}

		public bool? IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		public VdcStorageProfiles VdcStorageProfiles
		{
			get { return _vdcStorageProfiles; }
			set { _vdcStorageProfiles = value; }
		}

		/// <summary>
		/// Builds a new VdcType from the current property values; the nested objects are converted
		/// through their own GetSchemaObject calls. Each nullable becomes a value plus a Specified
		/// flag. For example, VmQuota = 10 gives VmQuota = 10 and VmQuotaSpecified = true, while
		/// VmQuota = null gives VmQuotaSpecified = false and leaves the VmQuota field at its
		/// default.
		/// </summary>
		internal override object GetSchemaObject()
		{
			VdcType vdcType = new VdcType();
			vdcType.id = Id;
			if (Status.HasValue)
			{
				vdcType.status = Status.Value;
				vdcType.statusSpecified = true;
			}
			else
			{
				vdcType.statusSpecified = false;
			}
			vdcType.name = Name;
			vdcType.type = Type;
			vdcType.operationKey = OperationKey;
			vdcType.href = Href;
			// The cast requires AnyAttr to hold an XmlAttribute array or null.
			vdcType.AnyAttr = (XmlAttribute[])AnyAttr;
			// Each array is rebuilt element by element, at the same length, by calling each
			// element's GetSchemaObject. A null array leaves the schema field unset, and an empty
			// array gives an empty schema array.
			if (VCloudExtension != null)
			{
				vdcType.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
				for (int index = 0; index < VCloudExtension.Length; index++)
				{
					vdcType.VCloudExtension[index] = (VCloudExtensionType)VCloudExtension[index].GetSchemaObject();
				}
			}
			if (Link != null)
			{
				vdcType.Link = new LinkType[Link.Length];
				for (int index = 0; index < Link.Length; index++)
				{
					vdcType.Link[index] = (LinkType)Link[index].GetSchemaObject();
				}
			}
			vdcType.Description = Description;
			// Nested view objects are converted only when they are non-null, so a null property
			// leaves its schema field at its default.
			if (Tasks != null)
			{
				vdcType.Tasks = (TasksInProgressType)Tasks.GetSchemaObject();
			}
			vdcType.AllocationModel = AllocationModel;
			if (StorageCapacity != null)
			{
				vdcType.StorageCapacity = (CapacityWithUsageType)StorageCapacity.GetSchemaObject();
			}
			if (ComputeCapacity != null)
			{
				vdcType.ComputeCapacity = (ComputeCapacityType)ComputeCapacity.GetSchemaObject();
			}
			if (ResourceEntities != null)
			{
				vdcType.ResourceEntities = (ResourceEntitiesType)ResourceEntities.GetSchemaObject();
			}
			if (AvailableNetworks != null)
			{
				vdcType.AvailableNetworks = (AvailableNetworksType)AvailableNetworks.GetSchemaObject();
			}
			if (Capabilities != null)
			{
				vdcType.Capabilities = (CapabilitiesType)Capabilities.GetSchemaObject();
			}
			// Written without a Specified flag, so 0 is sent when the property was never set.
			vdcType.NicQuota = NicQuota;
			vdcType.NetworkQuota = NetworkQuota;
			// The Specified flag, not the value, marks whether the field is present; null means
			// the field is omitted.
			if (UsedNetworkCount.HasValue)
			{
				vdcType.UsedNetworkCount = UsedNetworkCount.Value;
				vdcType.UsedNetworkCountSpecified = true;
			}
			else
			{
				vdcType.UsedNetworkCountSpecified = false;
			}
			if (VmQuota.HasValue)
			{
				vdcType.VmQuota = VmQuota.Value;
				vdcType.VmQuotaSpecified = true;
			}
			else
			{
				vdcType.VmQuotaSpecified = false;
			}
			if (IsEnabled.HasValue)
			{
				vdcType.IsEnabled = IsEnabled.Value;
				vdcType.IsEnabledSpecified = true;
			}
			else
			{
				vdcType.IsEnabledSpecified = false;
			}
			// VdcStorageProfiles follows the same null check as the other nested objects.
			if (VdcStorageProfiles != null)
			{
				vdcType.VdcStorageProfiles = (VdcStorageProfilesType)VdcStorageProfiles.GetSchemaObject();
			}
			return vdcType;
		}

		/// <summary>
		/// Reloads this view from the server: a GET on GetHref() returns a VdcType, and
		/// PopulateFromSchemaObject then overwrites the fields with it.
		/// </summary>
		public override void UpdateViewData()
		{
			VdcType vdcType;
			try
			{
				// The empty object array supplies no URI template variables, so the href is used
				// as it stands.
				vdcType = Client.RestClient.GetForObject<VdcType>(GetHref(), new object[0]);
			}
			catch (Exception ex)
			{
				// ConvertException, given the client, builds the exception that is thrown. The
				// rethrow is what callers see, not the raw REST failure.
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			// Runs outside the try block, so a failure while populating is not passed through
			// ExceptionUtil.
			PopulateFromSchemaObject(vdcType, Client);
		}

		/// <summary>
		/// Relative URI template for retrieving this entity. GetMetadata appends "/metadata" to it,
		/// so an override changes the metadata template GetMetadata passes on.
		/// </summary>
		protected internal virtual string GetRetrievalMetaUri()
		{
			return "/vdc/{id}";
		}

		/// <summary>
		/// Posts a disk-creation request to the data center's disk endpoint and wraps the returned
		/// DiskType in a new Disk view.
		/// </summary>
		public virtual Disk CreateDisk(DiskCreateParams diskCreateParams)
		{
			// The view parameters are converted to their schema type before sending; the REST
			// client posts schema objects, not views.
			DiskCreateParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<DiskCreateParamsType>(diskCreateParams);
			DiskType response;
			// Combines the client's base address, this view's Href and the endpoint template into
			// the URL to post to. Each action method below builds its URL this way, each with its
			// own template.
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/disk");
			try
			{
				response = Client.RestClient.PostForObject<DiskType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			// The Disk is built from the response while this view's Client is passed on, so the
			// new view uses the same connection.
			return new Disk(response, Client);
		}

		/// <summary>
		/// Posts a media object to the data center's media endpoint and returns the created Media
		/// view.
		/// </summary>
		public virtual Media CreateMedia(Media media)
		{
			// The warning is sent on the client side before the request is made, so it appears
			// even if the POST later fails.
			DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
			MediaType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<MediaType>(media);
			MediaType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/media");
			try
			{
				response = Client.RestClient.PostForObject<MediaType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new Media(response, Client);
		}

		/// <summary>
		/// Finds the metadata view in three steps: append "/metadata" to Href, compose it against
		/// the retrieval template, then join the result to the base address. The finished URL is
		/// resolved through Client.GetView instead of a direct GET.
		/// </summary>
		public virtual Metadata GetMetadata()
		{
			string metadataHref = CommonUtils.BuildUrl(Href, "/metadata");
			// The template is built from GetRetrievalMetaUri(), so subclasses that override it
			// supply their own metadata template here; "/vdc/{id}/metadata" is passed as the last
			// argument.
			metadataHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, metadataHref, CommonUtils.BuildUrl(GetRetrievalMetaUri(), "/metadata"), "/vdc/{id}/metadata");
			// The composed href is joined to the base address's absolute URI to give the URL
			// handed to GetView.
			metadataHref = CommonUtils.BuildUrl(Client.RestClient.BaseAddress.AbsoluteUri, metadataHref);
			try
			{
				// The cast runs inside the try block, so a view of another type raises an
				// InvalidCastException that is also passed through ExceptionUtil.
				return (Metadata)Client.GetView(metadataHref);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
		}

		/// <summary>
		/// Full overload of the capture action. It builds CaptureVAppParamsType field by field from
		/// the arguments, posts it, and returns the resulting template as a VAppTemplate view.
		/// </summary>
		public virtual VAppTemplate CaptureVApp(Reference source, OvfEnvelopeSection[] section, Reference vdcStorageProfile, Reference targetCatalogItem, string name, string description)
		{
			DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
			CaptureVAppParamsType requestBody = new CaptureVAppParamsType();
			// Each reference argument is converted on its own; the three-to-five argument
			// overloads below pass null for the ones they leave out.
			requestBody.Source = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(source);
			// The OVF sections are converted to Section_Type elements and stored in the request's
			// Items field.
			requestBody.Items = CommonUtils.ConvertArrayToSchemaObject<OvfEnvelopeSection, Section_Type>(section);
			requestBody.VdcStorageProfile = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vdcStorageProfile);
			requestBody.TargetCatalogItem = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(targetCatalogItem);
			requestBody.name = name;
			requestBody.Description = description;
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/captureVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Same capture action, but the caller supplies the whole parameter object, which is
		/// converted in one step. It goes to the same endpoint and sends the same warning.
		/// </summary>
		public virtual VAppTemplate CaptureVApp(CaptureVAppParams captureVAppParams)
		{
			DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
			CaptureVAppParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<CaptureVAppParamsType>(captureVAppParams);
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/captureVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Clones a media item within this data center. A null isSourceDelete leaves the flag
		/// unspecified, while false is sent explicitly.
		/// </summary>
		public virtual Media CloneMedia(Reference source, Reference vdcStorageProfile, bool? isSourceDelete, string name, string description)
		{
			CloneMediaParamsType requestBody = new CloneMediaParamsType();
			requestBody.Source = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(source);
			requestBody.VdcStorageProfile = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vdcStorageProfile);
			// The Specified flag is set from HasValue before the value is copied, so the two stay
			// consistent. For example, isSourceDelete = false gives IsSourceDeleteSpecified = true
			// and IsSourceDelete = false.
			requestBody.IsSourceDeleteSpecified = isSourceDelete.HasValue;
			if (isSourceDelete.HasValue)
			{
				requestBody.IsSourceDelete = isSourceDelete.Value;
			}
			requestBody.name = name;
			requestBody.Description = description;
			MediaType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneMedia");
			try
			{
				response = Client.RestClient.PostForObject<MediaType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new Media(response, Client);
		}

		/// <summary>
		/// Parameter-object version of CloneMedia; it posts to the same cloneMedia endpoint as the
		/// full overload.
		/// </summary>
		public virtual Media CloneMedia(CloneMediaParams cloneMediaParams)
		{
			CloneMediaParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<CloneMediaParamsType>(cloneMediaParams);
			MediaType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneMedia");
			try
			{
				response = Client.RestClient.PostForObject<MediaType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new Media(response, Client);
		}

		/// <summary>
		/// Full overload of the vApp clone. Each bool? argument (linkedClone, isSourceDelete,
		/// powerOn, deploy) maps to a value plus its own Specified flag, the arrays are converted
		/// element-wise, and the response becomes a VApp view.
		/// </summary>
		public virtual VApp CloneVApp(Reference source, SourcedVmInstantiationParams[] sourcedVmInstantiationParams, bool? linkedClone, SourcedCompositionItemParam[] sourcedItem, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			CloneVAppParamsType requestBody = new CloneVAppParamsType();
			requestBody.Source = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(source);
			requestBody.SourcedVmInstantiationParams = CommonUtils.ConvertArrayToSchemaObject<SourcedVmInstantiationParams, SourcedVmInstantiationParamsType>(sourcedVmInstantiationParams);
			// With linkedClone = true, linkedCloneSpecified = true and linkedClone = true are
			// sent; with null, only the flag is set, to false.
			requestBody.linkedCloneSpecified = linkedClone.HasValue;
			if (linkedClone.HasValue)
			{
				requestBody.linkedClone = linkedClone.Value;
			}
			requestBody.SourcedItem = CommonUtils.ConvertArrayToSchemaObject<SourcedCompositionItemParam, SourcedCompositionItemParamType>(sourcedItem);
			requestBody.IsSourceDeleteSpecified = isSourceDelete.HasValue;
			if (isSourceDelete.HasValue)
			{
				requestBody.IsSourceDelete = isSourceDelete.Value;
			}
			// Instantiation settings are converted as one nested schema object.
			requestBody.InstantiationParams = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiationParamsType>(instantiationParams);
			requestBody.powerOnSpecified = powerOn.HasValue;
			if (powerOn.HasValue)
			{
				requestBody.powerOn = powerOn.Value;
			}
			requestBody.deploySpecified = deploy.HasValue;
			if (deploy.HasValue)
			{
				requestBody.deploy = deploy.Value;
			}
			requestBody.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vAppParent);
			requestBody.name = name;
			requestBody.Description = description;
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Parameter-object version of CloneVApp; it posts the converted object to the same
		/// cloneVApp endpoint.
		/// </summary>
		public virtual VApp CloneVApp(CloneVAppParams cloneVAppParams)
		{
			CloneVAppParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<CloneVAppParamsType>(cloneVAppParams);
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Clones a vApp template. The storage profile reference and the delete flag are optional;
		/// the result is returned as a VAppTemplate.
		/// </summary>
		public virtual VAppTemplate CloneVAppTemplate(Reference source, Reference vdcStorageProfile, bool? isSourceDelete, string name, string description)
		{
			CloneVAppTemplateParamsType requestBody = new CloneVAppTemplateParamsType();
			requestBody.Source = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(source);
			requestBody.VdcStorageProfile = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vdcStorageProfile);
			requestBody.IsSourceDeleteSpecified = isSourceDelete.HasValue;
			if (isSourceDelete.HasValue)
			{
				requestBody.IsSourceDelete = isSourceDelete.Value;
			}
			requestBody.name = name;
			requestBody.Description = description;
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Parameter-object version of CloneVAppTemplate; the endpoint and the result handling
		/// match the full overload.
		/// </summary>
		public virtual VAppTemplate CloneVAppTemplate(CloneVAppTemplateParams cloneVAppTemplateParams)
		{
			CloneVAppTemplateParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<CloneVAppTemplateParamsType>(cloneVAppTemplateParams);
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/cloneVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Composes a new vApp from sourced items. It has no single Source reference: content comes
		/// from the sourcedItem array, and the EULA flag goes through the same Specified pattern as
		/// the other bool? arguments.
		/// </summary>
		public virtual VApp ComposeVApp(bool? allEULAsAccepted, bool? linkedClone, SourcedCompositionItemParam[] sourcedItem, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			ComposeVAppParamsType requestBody = new ComposeVAppParamsType();
			// For example, allEULAsAccepted = true gives AllEULAsAcceptedSpecified = true and
			// AllEULAsAccepted = true; null leaves the flag false.
			requestBody.AllEULAsAcceptedSpecified = allEULAsAccepted.HasValue;
			if (allEULAsAccepted.HasValue)
			{
				requestBody.AllEULAsAccepted = allEULAsAccepted.Value;
			}
			requestBody.linkedCloneSpecified = linkedClone.HasValue;
			if (linkedClone.HasValue)
			{
				requestBody.linkedClone = linkedClone.Value;
			}
			// The composition items are converted element by element into
			// SourcedCompositionItemParamType.
			requestBody.SourcedItem = CommonUtils.ConvertArrayToSchemaObject<SourcedCompositionItemParam, SourcedCompositionItemParamType>(sourcedItem);
			requestBody.InstantiationParams = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiationParamsType>(instantiationParams);
			requestBody.powerOnSpecified = powerOn.HasValue;
			if (powerOn.HasValue)
			{
				requestBody.powerOn = powerOn.Value;
			}
			requestBody.deploySpecified = deploy.HasValue;
			if (deploy.HasValue)
			{
				requestBody.deploy = deploy.Value;
			}
			requestBody.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vAppParent);
			requestBody.name = name;
			requestBody.Description = description;
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/composeVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Parameter-object version of ComposeVApp, posted to the composeVApp endpoint.
		/// </summary>
		public virtual VApp ComposeVApp(ComposeVAppParams composeVAppParams)
		{
			ComposeVAppParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<ComposeVAppParamsType>(composeVAppParams);
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/composeVApp");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Builds a vApp from OVF input. The OVF properties, per-VM parameters and network mappings
		/// are each converted as arrays, and the result is a VApp view.
		/// </summary>
		public virtual VApp InstantiateOvf(InstantiateOvfProperty[] instantiateOvfProperty, bool? allEULAsAccepted, InstantiateVmParams[] instantiateVmParams, string transferFormat, NetworkMapping[] networkMapping, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			InstantiateOvfParamsType requestBody = new InstantiateOvfParamsType();
			requestBody.InstantiateOvfProperty = CommonUtils.ConvertArrayToSchemaObject<InstantiateOvfProperty, InstantiateOvfPropertyType>(instantiateOvfProperty);
			requestBody.AllEULAsAcceptedSpecified = allEULAsAccepted.HasValue;
			if (allEULAsAccepted.HasValue)
			{
				requestBody.AllEULAsAccepted = allEULAsAccepted.Value;
			}
			requestBody.InstantiateVmParams = CommonUtils.ConvertArrayToSchemaObject<InstantiateVmParams, InstantiateVmParamsType>(instantiateVmParams);
			// transferFormat is a plain string with no Specified flag, so it is copied as given,
			// null included.
			requestBody.transferFormat = transferFormat;
			requestBody.NetworkMapping = CommonUtils.ConvertArrayToSchemaObject<NetworkMapping, NetworkMappingType>(networkMapping);
			requestBody.InstantiationParams = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiationParamsType>(instantiationParams);
			requestBody.powerOnSpecified = powerOn.HasValue;
			if (powerOn.HasValue)
			{
				requestBody.powerOn = powerOn.Value;
			}
			requestBody.deploySpecified = deploy.HasValue;
			if (deploy.HasValue)
			{
				requestBody.deploy = deploy.Value;
			}
			requestBody.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vAppParent);
			requestBody.name = name;
			requestBody.Description = description;
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/instantiateOvf");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Parameter-object version of InstantiateOvf; it uses the same instantiateOvf endpoint.
		/// </summary>
		public virtual VApp InstantiateOvf(InstantiateOvfParams instantiateOvfParams)
		{
			InstantiateOvfParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiateOvfParamsType>(instantiateOvfParams);
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/instantiateOvf");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Full overload for creating a vApp from a template. It combines the EULA flag with the
		/// same source, sourced-VM, linked-clone and delete settings that CloneVApp uses, then
		/// posts to the instantiateVAppTemplate endpoint.
		/// </summary>
		public virtual VApp InstantiateVAppTemplate(bool? allEULAsAccepted, Reference source, SourcedVmInstantiationParams[] sourcedVmInstantiationParams, bool? linkedClone, SourcedCompositionItemParam[] sourcedItem, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			InstantiateVAppTemplateParamsType requestBody = new InstantiateVAppTemplateParamsType();
			requestBody.AllEULAsAcceptedSpecified = allEULAsAccepted.HasValue;
			if (allEULAsAccepted.HasValue)
			{
				requestBody.AllEULAsAccepted = allEULAsAccepted.Value;
			}
			requestBody.Source = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(source);
			requestBody.SourcedVmInstantiationParams = CommonUtils.ConvertArrayToSchemaObject<SourcedVmInstantiationParams, SourcedVmInstantiationParamsType>(sourcedVmInstantiationParams);
			requestBody.linkedCloneSpecified = linkedClone.HasValue;
			if (linkedClone.HasValue)
			{
				requestBody.linkedClone = linkedClone.Value;
			}
			requestBody.SourcedItem = CommonUtils.ConvertArrayToSchemaObject<SourcedCompositionItemParam, SourcedCompositionItemParamType>(sourcedItem);
			requestBody.IsSourceDeleteSpecified = isSourceDelete.HasValue;
			if (isSourceDelete.HasValue)
			{
				requestBody.IsSourceDelete = isSourceDelete.Value;
			}
			requestBody.InstantiationParams = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiationParamsType>(instantiationParams);
			requestBody.powerOnSpecified = powerOn.HasValue;
			if (powerOn.HasValue)
			{
				requestBody.powerOn = powerOn.Value;
			}
			requestBody.deploySpecified = deploy.HasValue;
			if (deploy.HasValue)
			{
				requestBody.deploy = deploy.Value;
			}
			requestBody.VAppParent = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vAppParent);
			requestBody.name = name;
			requestBody.Description = description;
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/instantiateVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Parameter-object version of InstantiateVAppTemplate.
		/// </summary>
		public virtual VApp InstantiateVAppTemplate(InstantiateVAppTemplateParams instantiateVAppTemplateParams)
		{
			InstantiateVAppTemplateParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<InstantiateVAppTemplateParamsType>(instantiateVAppTemplateParams);
			VAppType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/instantiateVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VApp(response, Client);
		}

		/// <summary>
		/// Requests a template upload into this data center and returns the template view from the
		/// response. The warning is sent before the request body is built.
		/// </summary>
		public virtual VAppTemplate UploadVAppTemplate(string transferFormat, Reference vdcStorageProfile, string sourceHref, bool? manifestRequired, string name, string description)
		{
			DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
			UploadVAppTemplateParamsType requestBody = new UploadVAppTemplateParamsType();
			requestBody.transferFormat = transferFormat;
			requestBody.VdcStorageProfile = CommonUtils.ConvertSingleObjectToSchemaObject<ReferenceType>(vdcStorageProfile);
			// sourceHref is a plain string; the shorter overload passes null for it.
			requestBody.sourceHref = sourceHref;
			requestBody.manifestRequiredSpecified = manifestRequired.HasValue;
			if (manifestRequired.HasValue)
			{
				requestBody.manifestRequired = manifestRequired.Value;
			}
			requestBody.name = name;
			requestBody.Description = description;
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/uploadVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Parameter-object version of UploadVAppTemplate; it sends the same client-side warning
		/// before posting.
		/// </summary>
		public virtual VAppTemplate UploadVAppTemplate(UploadVAppTemplateParams uploadVAppTemplateParams)
		{
			DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
			UploadVAppTemplateParamsType requestBody = CommonUtils.ConvertSingleObjectToSchemaObject<UploadVAppTemplateParamsType>(uploadVAppTemplateParams);
			VAppTemplateType response;
			string operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/vdc/{id}/action/uploadVAppTemplate");
			try
			{
				response = Client.RestClient.PostForObject<VAppTemplateType>(operationHref, requestBody, new object[0]);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
			return new VAppTemplate(response, Client);
		}

		/// <summary>
		/// Forwards with a null target catalog item; the full overload then converts that null like
		/// any other reference argument.
		/// </summary>
		public virtual VAppTemplate CaptureVApp(Reference source, OvfEnvelopeSection[] section, Reference vdcStorageProfile, string name, string description)
		{
			return CaptureVApp(source, section, vdcStorageProfile, null, name, description);
		}

		/// <summary>
		/// Forwards with a null sourcedItem array. The casts on null arguments here and below make
		/// the target overload explicit.
		/// </summary>
		public virtual VApp CloneVApp(Reference source, SourcedVmInstantiationParams[] sourcedVmInstantiationParams, bool? linkedClone, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			return CloneVApp(source, sourcedVmInstantiationParams, linkedClone, (SourcedCompositionItemParam[])null, isSourceDelete, instantiationParams, powerOn, deploy, vAppParent, name, description);
		}

		/// <summary>
		/// Forwards to the full InstantiateVAppTemplate with a null sourcedItem array; every other
		/// argument passes through unchanged.
		/// </summary>
		public virtual VApp InstantiateVAppTemplate(bool? allEULAsAccepted, Reference source, SourcedVmInstantiationParams[] sourcedVmInstantiationParams, bool? linkedClone, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			return InstantiateVAppTemplate(allEULAsAccepted, source, sourcedVmInstantiationParams, linkedClone, (SourcedCompositionItemParam[])null, isSourceDelete, instantiationParams, powerOn, deploy, vAppParent, name, description);
		}

		/// <summary>
		/// Forwards with a null sourceHref, so the request is sent without a source href.
		/// </summary>
		public virtual VAppTemplate UploadVAppTemplate(string transferFormat, Reference vdcStorageProfile, bool? manifestRequired, string name, string description)
		{
			return UploadVAppTemplate(transferFormat, vdcStorageProfile, (string)null, manifestRequired, name, description);
		}

		/// <summary>
		/// Chains twice: this overload passes a null storage profile to the five-argument overload,
		/// which then adds a null target catalog item.
		/// </summary>
		public virtual VAppTemplate CaptureVApp(Reference source, OvfEnvelopeSection[] section, string name, string description)
		{
			return CaptureVApp(source, section, (Reference)null, name, description);
		}

		/// <summary>
		/// Forwards to the full CloneMedia with a null storage profile reference.
		/// </summary>
		public virtual Media CloneMedia(Reference source, bool? isSourceDelete, string name, string description)
		{
			return CloneMedia(source, (Reference)null, isSourceDelete, name, description);
		}

		/// <summary>
		/// Chains twice as well: a null sourcedVmInstantiationParams here, then a null sourcedItem
		/// in the ten-argument CloneVApp.
		/// </summary>
		public virtual VApp CloneVApp(Reference source, bool? linkedClone, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			return CloneVApp(source, (SourcedVmInstantiationParams[])null, linkedClone, isSourceDelete, instantiationParams, powerOn, deploy, vAppParent, name, description);
		}

		/// <summary>
		/// Forwards to the full CloneVAppTemplate with a null storage profile reference.
		/// </summary>
		public virtual VAppTemplate CloneVAppTemplate(Reference source, bool? isSourceDelete, string name, string description)
		{
			return CloneVAppTemplate(source, (Reference)null, isSourceDelete, name, description);
		}

		/// <summary>
		/// Two-step chain: a null sourcedVmInstantiationParams here, then a null sourcedItem in the
		/// eleven-argument-to-twelve forward.
		/// </summary>
		public virtual VApp InstantiateVAppTemplate(bool? allEULAsAccepted, Reference source, bool? linkedClone, bool? isSourceDelete, InstantiationParams instantiationParams, bool? powerOn, bool? deploy, Reference vAppParent, string name, string description)
		{
			return InstantiateVAppTemplate(allEULAsAccepted, source, (SourcedVmInstantiationParams[])null, linkedClone, isSourceDelete, instantiationParams, powerOn, deploy, vAppParent, name, description);
		}

		/// <summary>
		/// Two-step chain: a null storage profile here, then a null sourceHref in the five-argument
		/// UploadVAppTemplate. The deprecation warning is therefore sent once, by the full
		/// overload.
		/// </summary>
		public virtual VAppTemplate UploadVAppTemplate(string transferFormat, bool? manifestRequired, string name, string description)
		{
			return UploadVAppTemplate(transferFormat, (Reference)null, manifestRequired, name, description);
		}
	}
}
