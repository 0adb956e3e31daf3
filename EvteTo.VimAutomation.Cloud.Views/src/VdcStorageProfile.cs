using System.Xml;

using Spring.Http;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;

using EvteTo.VimAutomation.Cloud.Views.Util;


namespace EvteTo.VimAutomation.Cloud.Views
{
	/// <summary>
	/// Defines limit properties for a virtual data center storage profile.
	/// </summary>
	public class VdcStorageProfile : Entity
	{
		/// <summary>
		/// Null means the server left out Enabled. The property is required when this profile sits
		/// under an organization VDC.
		/// </summary>
		private System.Nullable<bool> _enabled;
		private string _units;
		/// <summary>
		/// Limit is read in the units named by Units, so the two must be changed together.
		/// </summary>
		private long _limit;
		private bool _default;

		/// <summary>
		/// Creates a view object from a given schema object. The state of the view is populated from the supplied schema object.
		/// </summary>
		/// <param name="schemaObject">The schema object that determines the state of this view object. </param>
		/// <param name="client">CloudClient used to contact the server. Downward navigation links will use this client.</param><exclude/>
		internal VdcStorageProfile(EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType schemaObject, CloudClient client) : base(schemaObject, client)
		{
			PopulateFromSchemaObject(schemaObject, client);
		}

		/// <exclude/>
		internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
		{
			base.PopulateFromSchemaObject(schemaObjectData, client);

			EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType)schemaObjectData;

			// Enabled is copied only when specified. Otherwise the previous value is kept.
			if (schemaObject.EnabledSpecified) _enabled = schemaObject.Enabled;
			_units = schemaObject.Units;
			// Limit and Default have no Specified flag; an absent value reads as 0 or false.
			_limit = schemaObject.Limit;
			_default = schemaObject.Default;

			// Runs after all fields are set.
			AfterUpdateFromServer();
		}

		public VdcStorageProfile(string href, CloudClient client) : base(href, client) {}

		public VdcStorageProfile() : base() {}

		/// <summary>
		/// Gets or sets True if this sizing policy is enabled for use. This attribute is required if this is a subresource of an organization virtual data center.
		/// </summary>
		public System.Nullable<bool> Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
		/// <summary>
		/// Gets or sets The storage units used to define this limit.
		/// </summary>
		public string Units
		{
			get { return _units; }
			set { _units = value; }
		}
		/// <summary>
		/// Gets or sets The limit for the storage profile.
		/// </summary>
		public long Limit
		{
			get { return _limit; }
			set { _limit = value; }
		}
		/// <summary>
		/// Gets or sets True if this StorageProfile is the default StorageProfile if none is specified when declaring StorageProfile for a Virtual Machine. To unset the default value, pass false. To set a new default value, set the default value on the new storage profile, and vCD will 
		/// automatically unset the old default storage profile. 
		/// 
		/// Currently, there can be only one default storage profile set. If you want to change the default value, you have to set it on a different StorageProfile than the current default one. Example: 
		///          You have 3 storage profiles sp_1, sp_2, sp_3 where sp_1 is set as default. 
		/// * You want to set sp_3 as the default value. You have to trigger a UpdateVdcStorageProfiles call with the default value set to true
		///   on sp_3. The call will succeed, and sp_1 will no longer be set as the default profile. sp_3 instead will be the new default value.
		/// * To just unset the default value on sp_1, you have to trigger a UpdateVdcStorageProfiles call with the default value set to false on sp_1.
		/// </summary>
		public bool Default
		{
			get { return _default; }
			set { _default = value; }
		}

		/// <exclude/>
		internal override object GetSchemaObject()
		{
			EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType();

			schemaObject.id = this.Id;
			schemaObject.name = this.Name;
			schemaObject.type = this.Type;
			schemaObject.operationKey = this.OperationKey;
			schemaObject.href = this.Href;
			schemaObject.AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])this.AnyAttr);
			int index0;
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
			if (this.Tasks != null) schemaObject.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
			// A null Enabled is sent as unspecified instead of false.
			if (this.Enabled != null)
			{
				schemaObject.Enabled = this.Enabled.Value;
				schemaObject.EnabledSpecified = true;
			}
			else schemaObject.EnabledSpecified = false;
			schemaObject.Units = this.Units;
			schemaObject.Limit = this.Limit;
			// Default is always sent. Sending false on the current default unsets it, so a profile
			// read with Default false and written back carries that value.
			schemaObject.Default = this.Default;
			return schemaObject;
		}

		/// <summary>
		/// Updates the view data with the latest values from the server.
		/// </summary>
		public override void UpdateViewData()
		{
			EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType schemaObject;
			try
			{
				schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.VdcStorageProfileType>(GetHref());
			} catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			PopulateFromSchemaObject(schemaObject, Client);
		}

		/// <exclude/>
		protected internal virtual string GetRetrievalMetaUri()
		{
			// Template for this type's URLs, with {id} filled from the view's identity.
			return "/vdcStorageProfile/{id}";
		}





		/// <summary>
		/// Retrieves the metadata associated with this virtual data center storage profile. 
		/// </summary>
		/// <remarks>
		/// This method has no programmatic link. Use fixed reference from Linktype. 
		/// </remarks>
		/// <returns>
		/// Type representing the metadata associated with this virtual data center storage profile. 
		/// 
		/// 			
		/// </returns>
		/// <returns cref="Metadata">Metadata</returns>
		public virtual EvteTo.VimAutomation.Cloud.Views.Metadata GetMetadata()
		{
			string urlToCall;
			// Starts from Href plus the metadata suffix, then rebuilds the URL from the retrieval
			// template.
			urlToCall = CommonUtils.BuildUrl(Href, "/metadata");
			// The last argument is a fixed template passed alongside the one derived from
			// GetRetrievalMetaUri. Both resolve to the same path here.
			urlToCall = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, urlToCall, EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.BuildUrl(GetRetrievalMetaUri(), "/metadata"), "/vdcStorageProfile/{id}/metadata");
			// Prefixes the client base address so the result is an absolute URL for GetView.
			urlToCall = EvteTo.VimAutomation.Cloud.Views.Util.CommonUtils.BuildUrl(this.Client.RestClient.BaseAddress.AbsoluteUri, urlToCall);
			
			try
			{
				// An unexpected view type fails the cast inside the try and is converted by
				// ExceptionUtil.
				return (EvteTo.VimAutomation.Cloud.Views.Metadata)Client.GetView(urlToCall);
			}
			catch(System.Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			
		}

	}
}
