using EvteTo.VimAutomation.Cloud.Schema;
using System;
using EvteTo.VimAutomation.Cloud.Views.Util;
using Spring.Http;
using Spring.Rest.Client.Support;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public  class AdminOrg : Org 
   {
      private OrgSettings _settings;

      private UsersList _users;

      private GroupsList _groups;

      private CatalogsList _catalogs;

      private Vdcs _vdcs;

      private Networks _networks;

      private OrgAssociations _orgAssociations;

      internal AdminOrg(AdminOrgType schemaObject, CloudClient client) : base(schemaObject,client) 
      {
         // The base constructor may already populate from the schema object, so this call fills
         // the admin-only fields too; each field is overwritten, so running it twice leaves the
         // same state.
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client) 
      {
         base.PopulateFromSchemaObject(schemaObjectData,client);
         // The cast throws InvalidCastException for anything but an AdminOrgType; the base call
         // runs first so the shared org fields are set before the admin-only collections.
         var schemaObject = (AdminOrgType) schemaObjectData;
         _settings = SchemaConvertable.ConvertFromSchemaObject<OrgSettings>(schemaObject.Settings, client);
         _users = SchemaConvertable.ConvertFromSchemaObject<UsersList>(schemaObject.Users, client);
         _groups = SchemaConvertable.ConvertFromSchemaObject<GroupsList>(schemaObject.Groups, client);
         _catalogs = SchemaConvertable.ConvertFromSchemaObject<CatalogsList>(schemaObject.Catalogs, client);
         _vdcs = SchemaConvertable.ConvertFromSchemaObject<Vdcs>(schemaObject.Vdcs, client);
         _networks = SchemaConvertable.ConvertFromSchemaObject<Networks>(schemaObject.Networks, client);
         _orgAssociations = SchemaConvertable.ConvertFromSchemaObject<OrgAssociations>(schemaObject.OrgAssociations, client);
         // Runs last so the hook sees every collection already replaced with the server's values.
         AfterUpdateFromServer();
      }

      public AdminOrg(string href, CloudClient client) : base(href,client) 
      {
      }

      public AdminOrg()
      {
      }
      public OrgSettings Settings
      {
         get
         {
            return _settings;
         }
         set
         {
            _settings = value;
         }
      }

      public UsersList Users
      {
         get
         {
            return _users;
         }
         set
         {
            _users = value;
         }
      }

      public GroupsList Groups
      {
         get
         {
            return _groups;
         }
         set
         {
            _groups = value;
         }
      }

      //
      // Summary:
      //     Gets or sets Catalogs
      public CatalogsList Catalogs
      {
         get
         {
            return _catalogs;
         }
         set
         {
            _catalogs = value;
         }
      }

      //
      // Summary:
      //     Gets or sets Vdcs
      public Vdcs Vdcs
      {
         get
         {
            return _vdcs;
         }
         set
         {
            _vdcs = value;
         }
      }

      //
      // Summary:
      //     Gets or sets Networks
      public Networks Networks
      {
         get
         {
            return _networks;
         }
         set
         {
            _networks = value;
         }
      }

      //
      // Summary:
      //     Gets or sets OrgAssociations
      public OrgAssociations OrgAssociations
      {
         get
         {
            return _orgAssociations;
         }
         set
         {
            _orgAssociations = value;
         }
      }

      /// <summary>
      /// Builds the wire object for a PUT; every child view is converted back to its schema type,
      /// and null children are left unset rather than sent as empty elements.
      /// </summary>
      internal override Object GetSchemaObject() 
      {
         var schemaObject = new AdminOrgType();
         schemaObject.id = Id;
         schemaObject.name = Name;
         schemaObject.type = Type;
         schemaObject.operationKey = OperationKey;
         schemaObject.href = Href;
         // The cast throws if AnyAttr holds anything other than an XmlAttribute array.
         schemaObject.AnyAttr = (XmlAttribute[]) AnyAttr;
         if (this.VCloudExtension != null) 
         {
            schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            for (var i = 0; i < this.VCloudExtension.Length; i++) 
            {
               schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
           }
         }
         if (this.Link != null) 
         {
            schemaObject.Link = new LinkType[this.Link.Length];
            for (var i = 0; i < this.Link.Length; i++) 
            {
               schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
           }
         }
         schemaObject.Description = Description;
         if (this.Tasks != null) 
         {
            schemaObject.Tasks = (TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         schemaObject.FullName = FullName;
         // IsEnabledSpecified tells the XML serializer whether to emit IsEnabled, so a null
         // IsEnabled omits the element instead of sending false.
         if (IsEnabled != null) 
         {
            schemaObject.IsEnabled = IsEnabled.Value;
            schemaObject.IsEnabledSpecified = true;
         } else 
         {
           schemaObject.IsEnabledSpecified = false;
         }
         if (Settings != null) 
         {
            schemaObject.Settings = (OrgSettingsType)Settings.GetSchemaObject();
         }
         if (Users != null) 
         {
            schemaObject.Users = (UsersListType)Users.GetSchemaObject();
         }
         if (Groups != null) 
         {
            schemaObject.Groups = (GroupsListType)Groups.GetSchemaObject();
         }
         if (Catalogs != null) 
         {
            schemaObject.Catalogs = (CatalogsListType)Catalogs.GetSchemaObject();
         }
         if (this.Vdcs != null) 
         {
            schemaObject.Vdcs = (VdcsType)this.Vdcs.GetSchemaObject();
         }
         if (this.Networks != null) 
         {
            schemaObject.Networks = (NetworksType)this.Networks.GetSchemaObject();
         }
         if (this.OrgAssociations != null) 
         {
            schemaObject.OrgAssociations = (OrgAssociationsType)this.OrgAssociations.GetSchemaObject();
         }
         return schemaObject; 
      }

      /// <summary>
      ///  Updates the current view object with the latest properties from the server
      /// </summary>
      public override void  UpdateViewData() 
      {
         AdminOrgType schemaObject;
         try 
         {
            // The fetch uses the current href, so a view built without one cannot be refreshed.
            schemaObject = Client.RestClient.GetForObject<AdminOrgType>(GetHref());
         }
         catch (Exception ex) 
         {
            // Every REST failure is rethrown as the client's converted exception; callers never
            // see the raw transport exception.
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         // Replaces all cached collections with the server copy, discarding any unsent local
         // edits.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Gets the href to use for the GetView call
      /// </summary>
      protected internal override string GetRetrievalMetaUri()
      {
         // The {id} placeholder is filled in by the retrieval code from the object's id.
         return "/admin/org/{id}";
      }

      //
      // Summary:
      //     Create a new catalog in the organization
      //
      // Parameters:
      //   adminCatalog:
      //     The catalog definition.
      //
      // Returns:
      //     The newly created admin catalog.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual AdminCatalog CreateCatalog(AdminCatalog  adminCatalog)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<AdminCatalogType>(adminCatalog);
         AdminCatalogType result;
         // The operation URI is composed from the client's base address and this org's href, so
         // the {id} in the template is taken from Href; Href must be set before any create call.
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,"/admin/org/{id}/catalogs");
         try 
         {
            result = Client.RestClient.PostForObject<AdminCatalogType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new AdminCatalog(result,Client);
         return view;
      }

      //
      // Summary:
      //     This method is used to log one or more events for the specified organization.
      //     Multiple events can be logged in one call by specifying an ORG_EVENTS object
      //     with a list of ORG_EVENT objects. Any user in Organization Administrator role
      //     has sufficient privileges to call this method.
      //
      // Parameters:
      //   event:
      //     The event definition.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual void CreateEvent(Event  @event)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<EventType>(@event);
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/events");
         try 
         {
            // The event call returns no body, so nothing is wrapped in a view.
            Client.RestClient.PostForMessage(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }


      //
      // Summary:
      //     Create a new group in the organization
      //
      // Parameters:
      //   group:
      //     The group definition.
      //
      // Returns:
      //     The newly created group.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual Group CreateGroup(Group group)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<GroupType>(group);
         GroupType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/groups");
         try 
         {
            result = Client.RestClient.PostForObject<GroupType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new Group(result,Client);
         return view;
      }

      //
      // Summary:
      //     Create or update a metadata entry for the organization
      //
      // Parameters:
      //   metadata:
      //     The metadata elements that will be created/updated/modified
      //
      // Returns:
      //     The description of the task used to perform this operation.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual Task CreateMetadata_Task(Metadata metadata)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<MetadataType>(metadata);
         TaskType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/metadata");
         try 
         {
            // The server answers with a task rather than the metadata, because the change runs
            // asynchronously.
            result = Client.RestClient.PostForObject<TaskType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new Task(result,Client);
         return view;
      }

      //
      // Summary:
      //     Create or update a metadata entry for the organization synchronously
      //
      // Parameters:
      //   metadata:
      //     The metadata elements that will be created/updated/modified
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public void CreateMetadata(Metadata  metadata) 
      {
         // Blocks until the server task ends; a failure surfaces from Wait, not from the POST.
         var task = CreateMetadata_Task(metadata);
         task.Wait();
      }


      //
      // Summary:
      //     Create a new organization network in the organization
      //
      // Parameters:
      //   orgNetwork:
      //     The organization network definition.
      //
      // Returns:
      //     The newly created organization network.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual OrgNetwork CreateNetwork(OrgNetwork orgNetwork)
      {
         // The warning is sent before the request, so it appears even when the request then fails.
         DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation.", true);
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<OrgNetworkType>(orgNetwork);
         OrgNetworkType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/networks");
         try 
         {
            result = Client.RestClient.PostForObject<OrgNetworkType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new OrgNetwork(result,Client);
         return view;
      }


      //
      // Summary:
      //     Create a new user in the organization
      //
      // Parameters:
      //   user:
      //     The user that will be created.
      //
      // Returns:
      //     The newly created user.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual User CreateUser(User user)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<UserType>(user);
         UserType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/users");
         try 
         {
            result = Client.RestClient.PostForObject<UserType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new User(result,Client);
         return view;
      }

      //
      // Summary:
      //     Create a new virtual datacenter in the organization.
      //
      // Parameters:
      //   adminVdc:
      //     The virtual datacenter definition.
      //
      // Returns:
      //     The newly created virtual datacenter.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual AdminVdc CreateVdc(AdminVdc  adminVdc)
      {
         // The warning points callers to CreateVdcsparam, which posts to the vdcsparams endpoint
         // but returns the same AdminVdc view.
         DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. The following additional information is available: Since version 5.1. Use createVdcParams instead.", true);
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<AdminVdcType>(adminVdc);
         AdminVdcType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href,  "/admin/org/{id}/vdcs");
         try 
         {
            result = Client.RestClient.PostForObject<AdminVdcType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new AdminVdc(result,Client);
         return view;
      }

      //
      // Summary:
      //     Create a new virtual datacenter in the organization.
      //
      // Parameters:
      //   createVdcParams:
      //     The virtual datacenter definition.
      //
      // Returns:
      //     The newly created virtual datacenter.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual AdminVdc CreateVdcsparam(CreateVdcParams createVdcParams)
      {
         var schemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<CreateVdcParamsType>(createVdcParams);
         AdminVdcType result;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/vdcsparams");
         try 
         {
            // The request body is a CreateVdcParams object while the reply is parsed as an
            // AdminVdc.
            result = Client.RestClient.PostForObject<AdminVdcType>(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         var view = new AdminVdc(result,Client);
         return view;
      }


      //
      // Summary:
      //     Delete an organization
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public void Delete()
      {
         try 
         {
            // Deletes by this object's href directly; the local view is left unchanged after the
            // call.
            Client.RestClient.Delete(Href);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }

      //
      // Summary:
      //     Update the organization definition on the server
      //
      // Returns:
      //     The updated organization.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public AdminOrg UpdateServerData()
      {
         // The body is built from the local fields, so whatever is null locally is omitted from
         // the PUT.
         var schemaObject = (AdminOrgType)GetSchemaObject();
         // Gives subclasses and the base a chance to adjust the wire object before it is
         // serialized.
         BeforeUpdateServerData(schemaObject);
         // Execute is used with an explicit callback and extractor because a PUT that also reads
         // back a typed body needs both converters.
         var request = new HttpEntityRequestCallback(schemaObject, typeof(AdminOrgType), Client.RestClient.MessageConverters);
         var response = new MessageConverterResponseExtractor<AdminOrgType>(Client.RestClient.MessageConverters);
         AdminOrgType result;
         try 
         {
            result = Client.RestClient.Execute<AdminOrgType>(Href, HttpMethod.PUT, request, response);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
         // Returns a new view from the server's reply; this instance keeps its old values until
         // UpdateViewData is called.
         var view = new AdminOrg(result,Client);
         return view;
      }

      /// <summary>
      /// Get the metadata
      /// </summary>
      /// <returns>Metadata</returns>
      public virtual Metadata GetMetadata()
      {
         // The metadata URI is the org href with /metadata appended, not a composed admin
         // template.
         var operationHref = CommonUtils.BuildUrl(Href, "/metadata");
         try 
         {
            // The cast assumes the service returns a metadata view for this URI; any other view
            // type throws InvalidCastException, which is then converted like a request failure.
            return (Metadata)Client.GetView(operationHref);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }

      //
      // Summary:
      //     Get the organization settings
      //
      // Returns:
      //     The organization settings.
      //
      // Exceptions:
      //   EvteTo.VimAutomation.Cloud.Views.CloudException:
      //     An error occurred while completing the request.
      public virtual OrgSettings GetSettings()
      {
         var operationHref = CommonUtils.BuildUrl(Href, "/settings");
         try 
         {
            // Fetches fresh settings from the server; the cached Settings property is not updated
            // by this call.
            return (OrgSettings)Client.GetView(operationHref);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }


      //
      // Summary:
      //     Disable an organization from being visible or applicable
      public virtual void Disable()
      {
         // Enable and disable carry no request body, so null is posted as the message.
         Object schemaObject = null;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/action/disable");
         try 
         {
            // Only the server state changes; IsEnabled on this view stays stale until
            // UpdateViewData runs.
            Client.RestClient.PostForMessage(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }


      //
      // Summary:
      //     Enable an organization to be visible or applicable
      public virtual void Enable()
      {
         Object schemaObject = null;
         var operationHref = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/org/{id}/action/enable");
         try 
         {
            // Same as Disable: the local IsEnabled keeps its old value until the view is
            // refreshed.
            Client.RestClient.PostForMessage(operationHref, schemaObject);
         }
         catch (Exception ex) 
         {
            throw ExceptionUtil.ConvertException(ex,Client);
         }
      }
   }
}
