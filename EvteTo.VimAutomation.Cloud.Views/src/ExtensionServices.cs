/*
 * Wraps the extension-services resource of a cloud client and maps it to and from
 * ExtensionServicesType. The view refreshes itself with a GET on its own href and sends admin
 * calls to paths under that href. Each admin call follows one pattern: convert any request view to
 * its schema type, compose the target URL, call the REST client inside a try block, and rethrow
 * any failure as the exception that ExceptionUtil.ConvertException returns. The Get methods
 * instead fetch a view through the client's GetView and cast it, so a wrong view type surfaces
 * through the same conversion path.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

  /// <summary>
  /// Declares no fields of its own, so all state read and written here lives in the Resource base.
  /// </summary>
  public class ExtensionServices : Resource
   {
        /// <summary>
        /// The base constructor receives the schema object first; then this class's
        /// PopulateFromSchemaObject runs, which ends with AfterUpdateFromServer.
        /// </summary>
        internal ExtensionServices(EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType
    schemaObject, CloudClient client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// Base state is filled before AfterUpdateFromServer runs, so that hook runs after the
        /// inherited fields are updated.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType)schemaObjectData;
            this.AfterUpdateFromServer();
        }
        
        /// <summary>
        /// Binds the view to an href and client; in this class, fields are loaded from the server
        /// only by UpdateViewData.
        /// </summary>
        public ExtensionServices(string href, CloudClient client) : 
            base(href, client)
        {
        }
        
        public ExtensionServices() : 
            base()
        {
        }
        
        /// <summary>
        /// Builds a new ExtensionServicesType on every call, with new nested arrays filled by each
        /// element's own GetSchemaObject.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            // The explicit cast lets null through and otherwise requires AnyAttr to hold an
            // XmlAttribute array; that same array reference goes onto the schema object.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // A null extension array leaves the schema field unset; otherwise it is rebuilt at the
            // same length, e.g. two extensions give a two-element VCloudExtensionType array, and
            // every element must be non-null because its GetSchemaObject is called.
            if ((null != this.VCloudExtension))
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int extensionCnt = 0; (extensionCnt < this.VCloudExtension.Length); extensionCnt++)
                {
                    schemaObject.VCloudExtension[extensionCnt] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[extensionCnt].GetSchemaObject()));
                }
            }
            // Links follow the same rule: null stays unset, and each entry is converted in order.
            if ((null != this.Link))
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int linkCnt = 0; (linkCnt < this.Link.Length); linkCnt++)
                {
                    schemaObject.Link[linkCnt] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType)(this.Link[linkCnt].GetSchemaObject()));
                }
            }
            return schemaObject;
        }

    /// <summary>
    /// The view is repopulated only after the GET succeeds, so a failed request leaves the current
    /// values as they were.
    /// </summary>
    public override void UpdateViewData()
        {
            EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType responseSchemaObject = null;
            try
            {
                responseSchemaObject = this.Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ExtensionServicesType>(this.GetHref());
            }
            catch (System.Exception ex)
            {
                // Callers receive whatever exception ExceptionUtil.ConvertException builds from
                // this failure and client.
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            this.PopulateFromSchemaObject(responseSchemaObject, this.Client);
        }
        /// <summary>
        ///             Verifies consumer authorization for service registered with catalog
        ///             service identified by given key.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.AuthorizationCheckResponse CreateAuthorizationcheck(EvteTo.VimAutomation.Cloud.Views.AuthorizationCheckParams
    authorizationCheckParams)
        {
            // The caller's parameter view is converted first; the POST carries the resulting
            // AuthorizationCheckParamsType.
            EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckParamsType requestSchemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckParamsType>(authorizationCheckParams);
            EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckResponseType responseSchemaObject = null;
            // The target URL combines the REST client's base address, this resource's href and the
            // fixed operation path; CommonUtils decides how they are joined.
            string operationHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/service/authorizationcheck");
            try
            {
                // Any exception thrown by the POST or the reading of its reply is converted in the
                // catch below.
                responseSchemaObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckResponseType>(operationHref, requestSchemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            // The response view is built outside the try, so an exception from its constructor is
            // not passed through ExceptionUtil.
            EvteTo.VimAutomation.Cloud.Views.AuthorizationCheckResponse output = new EvteTo.VimAutomation.Cloud.Views.AuthorizationCheckResponse(responseSchemaObject, this.Client);
            return output;
        }
        /// <summary>
        ///             Creates a new localization bundle.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.BundleUploadSocket CreateLocalizationbundle(EvteTo.VimAutomation.Cloud.Views.BundleUploadParams
    bundleUploadParams)
        {
            // Same pattern as CreateAuthorizationcheck, with the upload parameters converted to
            // BundleUploadParamsType.
            EvteTo.VimAutomation.Cloud.Schema.BundleUploadParamsType requestSchemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<EvteTo.VimAutomation.Cloud.Schema.BundleUploadParamsType>(bundleUploadParams);
            EvteTo.VimAutomation.Cloud.Schema.BundleUploadSocketType responseSchemaObject = null;
            string operationHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/service/localizationbundles");
            try
            {
                // The reply is read as a BundleUploadSocketType, which becomes the returned
                // BundleUploadSocket view.
                responseSchemaObject = this.Client.RestClient.PostForObject<EvteTo.VimAutomation.Cloud.Schema.BundleUploadSocketType>(operationHref, requestSchemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
            EvteTo.VimAutomation.Cloud.Views.BundleUploadSocket output = new EvteTo.VimAutomation.Cloud.Views.BundleUploadSocket(responseSchemaObject, this.Client);
            return output;
        }
        /// <summary>
        ///             Gets a specified ACL rule.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.AclRule GetAclrule(string id)
        {
            // The URL is this resource's href, the fixed "/aclrule/" segment and the id as
            // returned by TrimUriUrnPrefix.
            string uri = CommonUtils.BuildUrl(this.Href, "/aclrule/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
              // GetView returns the base type SchemaConvertable, so the result has to be cast.
              SchemaConvertable  resource = base.Client.GetView(uri);
                
                // The cast sits inside the try: if the returned view is not an AclRule, the
                // InvalidCastException is converted like any request failure.
                return (EvteTo.VimAutomation.Cloud.Views.AclRule)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified API definition of a service registered with the
        ///             catalog service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.AdminApiDefinition GetApidefinition(string id)
        {
            // Same lookup as GetAclrule, under the "/apidefinition/" segment, with the result cast
            // to AdminApiDefinition.
            string uri = CommonUtils.BuildUrl(this.Href, "/apidefinition/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
              SchemaConvertable  resource = base.Client.GetView(uri);
                return (EvteTo.VimAutomation.Cloud.Views.AdminApiDefinition)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified API filter of a service registered with the catalog
        ///             service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.ApiFilter GetApifilter(string id)
        {
            // Same lookup under "/apifilter/", cast to ApiFilter; a view of another type fails
            // inside the try.
            string uri = CommonUtils.BuildUrl(this.Href, "/apifilter/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
               SchemaConvertable resource = base.Client.GetView(uri);

                return (EvteTo.VimAutomation.Cloud.Views.ApiFilter)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified file used by Rights
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.AdminFileDescriptor GetFile(string id)
        {
            // Same lookup under "/file/", cast to AdminFileDescriptor.
            string uri = CommonUtils.BuildUrl(this.Href, "/file/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
                SchemaConvertable resource = base.Client.GetView(uri);

                return (EvteTo.VimAutomation.Cloud.Views.AdminFileDescriptor)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified link for a service registered with the catalog service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.AdminServiceLink GetLink(string id)
        {
            // Same lookup under "/link/", cast to AdminServiceLink.
            string uri = CommonUtils.BuildUrl(this.Href, "/link/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
                SchemaConvertable resource = base.Client.GetView(uri);

                return (EvteTo.VimAutomation.Cloud.Views.AdminServiceLink)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified resource class of a service registered with the catalog
        ///             service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.ResourceClass GetResourceclass(string id)
        {
            // Same lookup under "/resourceclass/", cast to ResourceClass.
            string uri = CommonUtils.BuildUrl(this.Href, "/resourceclass/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
                SchemaConvertable resource = base.Client.GetView(uri);

                return (EvteTo.VimAutomation.Cloud.Views.ResourceClass)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified action on a resource class of a service registered with the
        ///             catalog service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.ResourceClassAction GetResourceclassaction(string id)
        {
            // Same lookup under "/resourceclassaction/", cast to ResourceClassAction.
            string uri = CommonUtils.BuildUrl(this.Href, "/resourceclassaction/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
                SchemaConvertable resource = base.Client.GetView(uri);

              

                return (EvteTo.VimAutomation.Cloud.Views.ResourceClassAction)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Gets a specified resource type of a service registered with the
        ///             catalog service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual EvteTo.VimAutomation.Cloud.Views.ServiceResource GetServiceresource(string id)
        {
            // Same lookup under "/serviceresource/", cast to ServiceResource.
            string uri = CommonUtils.BuildUrl(this.Href, "/serviceresource/" + CommonUtils.TrimUriUrnPrefix(id));
            try
            {
                SchemaConvertable resource = base.Client.GetView(uri);

                return (EvteTo.VimAutomation.Cloud.Views.ServiceResource)resource;
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Removes unused localization bundles.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual void Clearunusedlocalizationbundles()
        {
            // The action has no request body: a null object is posted, and whatever PostForMessage
            // returns is discarded.
            object requestSchemaObject = null;
            string operationHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/service/action/clearunusedlocalizationbundles");
            try
            {
                this.Client.RestClient.PostForMessage(operationHref, requestSchemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
        /// <summary>
        ///             Removes unused rights of the extension service.
        ///             
        ///             If an error occurs, the associated exception is thrown.
        /// </summary>
        public virtual void Clearunusedrights()
        {
            // Same bodiless POST as Clearunusedlocalizationbundles, sent to the clearunusedrights
            // action path.
            object requestSchemaObject = null;
            string operationHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/service/action/clearunusedrights");
            try
            {
                this.Client.RestClient.PostForMessage(operationHref, requestSchemaObject);
            }
            catch (System.Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, this.Client);
            }
        }
    }
}
