/*
 * Represents an admin API definition: its entry point, namespace, vendor, supported API versions
 * and file descriptors. Server data enters through PopulateFromSchemaObject, and GetSchemaObject
 * rebuilds an AdminApiDefinitionType from the current properties. UpdateViewData and Delete act on
 * this definition's own href. CreateFile and GetFiles reach the files sub-resource under it. Every
 * REST call converts failures with ExceptionUtil.ConvertException before rethrowing.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AdminApiDefinition type.
    /// </summary>
    public class AdminApiDefinition : Entity
    {
        internal AdminApiDefinition(AdminApiDefinitionType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		/// <summary>
		/// The three strings are copied from the schema as they are, while versions and files are
		/// turned into view objects by SchemaConvertable.
		/// </summary>
		private string _entryPoint;
		private string _namespace;
		private string _apiVendor;
		private Versions _supportedApiVersions;
		private AdminFileDescriptors _files;
    
        /// <summary>
        /// Runs base population first so the Entity fields are set before the definition-specific
        /// ones, then calls AfterUpdateFromServer once every field is assigned.
        /// </summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AdminApiDefinitionType data = (AdminApiDefinitionType)schemaObjectData;
            _entryPoint = data.EntryPoint;
            _namespace = data.Namespace;
            _apiVendor = data.ApiVendor;
            _supportedApiVersions = SchemaConvertable.ConvertFromSchemaObject<Versions>(data.SupportedApiVersions, client);
            _files = SchemaConvertable.ConvertFromSchemaObject<AdminFileDescriptors>(data.Files, client);

            AfterUpdateFromServer();
        }

        /// <summary>C#  constructor for the AdminApiDefinition view class.
        /// </summary>
        public AdminApiDefinition(string href, CloudClient client) : base(href, client)
        {
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AdminApiDefinition()
        {
        }

        public string EntryPoint
        {
            get { return _entryPoint;}
            set { _entryPoint = value;}
        }
        public string Namespace
        {
            get { return _namespace;}
            set { _namespace = value;}
        }
        public string ApiVendor
        {
            get { return _apiVendor;}
            set { _apiVendor = value;}
        }
        public Versions SupportedApiVersions
        {
            get { return _supportedApiVersions;}
            set { _supportedApiVersions = value;}
        }
        public AdminFileDescriptors Files
        {
            get { return _files;}
            set { _files = value;}
        }
        /// <summary>
        /// The nested views are converted back through their own GetSchemaObject;
        /// SupportedApiVersions is cast to VersionsType1, so the view returned for it has to
        /// produce that schema type.
        /// </summary>
        internal override object GetSchemaObject()
        {
			var retVal = new AdminApiDefinitionType();

            retVal.id =  Id;
            retVal.name =  Name;
            retVal.type =  Type;
            retVal.operationKey =  OperationKey;
            retVal.href =  Href;
            retVal.AnyAttr =  (System.Xml.XmlAttribute[]) AnyAttr;
            if (VCloudExtension != null) {
                retVal.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    retVal.VCloudExtension[i] = (VCloudExtensionType) VCloudExtension[i].GetSchemaObject();}
            }
            if (Link != null) {
                retVal.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; i++) {
                    retVal.Link[i] = (LinkType) Link[i].GetSchemaObject();}
            }
            retVal.Description =  Description;
            if (Tasks != null) {retVal.Tasks = (TasksInProgressType) Tasks.GetSchemaObject();}
            retVal.EntryPoint =  EntryPoint;
            retVal.Namespace =  Namespace;
            retVal.ApiVendor =  ApiVendor;
            if (SupportedApiVersions != null) {retVal.SupportedApiVersions = (VersionsType1) SupportedApiVersions.GetSchemaObject();}
            if (Files != null) {retVal.Files = (AdminFileDescriptorsType) Files.GetSchemaObject();}

            return retVal;
        }

        /// <summary>
        /// The GET happens before repopulating, so a failed request leaves every field as it was.
        /// </summary>
        public override void UpdateViewData()
        {
            AdminApiDefinitionType tempVar;
            try
            {
                tempVar = Client.RestClient.GetForObject<AdminApiDefinitionType>(GetHref());
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            PopulateFromSchemaObject(tempVar, Client);
        }

        /// <summary>C#  View operation for AdminApiDefinition named CreateFile.
        /// </summary>
        public virtual AdminFileDescriptor CreateFile(AdminFileDescriptor adminFileDescriptor)
        {
			// The argument is turned into its schema form and sent in the POST body; the object
			// passed in is not updated, and the server's reply comes back as a new view.
			var schemaAdminFileDescriptor = CommonUtils.ConvertSingleObjectToSchemaObject<AdminFileDescriptorType>(adminFileDescriptor);
            AdminFileDescriptorType retResponse;
            // The operation URI is built from the client's base address, this definition's Href
            // and a template that holds an {id} placeholder; how the placeholder gets filled is
            // left to ComposeOperationHref.
            string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/service/apidefinition/{id}/files");
            try
            {
				retResponse = Client.RestClient.PostForObject<AdminFileDescriptorType>(uri, schemaAdminFileDescriptor);
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }

			// The internal constructor populates the new view from the POST response and binds it
			// to this definition's client.
			AdminFileDescriptor retVal = new AdminFileDescriptor(retResponse, Client);

            return retVal;
        }

        /// <summary>C#  View operation for AdminApiDefinition named Delete.
        /// </summary>
        public void Delete()
        {
			try
			{
				Client.RestClient.Delete(Href);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
		}

        /// <summary>C#  View operation for AdminApiDefinition named GetFiles.
        /// </summary>
        public virtual Container GetFiles()
        {
            // The files address is this definition's Href with "/files" added; the cast to
            // Container is inside the try, so a view of any other type is also reported through
            // ExceptionUtil.ConvertException.
            var files = CommonUtils.BuildUrl(Href, "/files");
			try
			{
				return (Container) Client.GetView(files);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
		}
	}
}
