/*
 * Describes one file belonging to an admin API definition: a description and a reference to the
 * file. It derives from IdentifiableResource, so GetSchemaObject writes no name or tasks, unlike
 * the Entity-based views. Population, conversion back to schema, refresh and delete follow the
 * same pattern as the other views. REST failures are converted with ExceptionUtil.ConvertException
 * and rethrown.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AdminFileDescriptor type.
    /// </summary>
    public class AdminFileDescriptor : IdentifiableResource
    {
        internal AdminFileDescriptor(AdminFileDescriptorType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		/// <summary>
		/// Description lives in this class's own field here, filled from the schema in
		/// PopulateFromSchemaObject.
		/// </summary>
		private string _description;
		private Reference _file;
    
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AdminFileDescriptorType data = (AdminFileDescriptorType)schemaObjectData;
            _description = data.Description;
            // The file reference becomes a Reference view, which GetSchemaObject later turns back
            // into a ReferenceType.
            _file = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.File, client);

            AfterUpdateFromServer();
        }

        /// <summary>C#  constructor for the AdminFileDescriptor view class.
        /// </summary>
        public AdminFileDescriptor(string href, CloudClient client) : base(href, client)
        {
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AdminFileDescriptor()
        {
        }

        public string Description
        {
            get { return _description;}
            set { _description = value;}
        }
        public Reference File
        {
            get { return _file;}
            set { _file = value;}
        }
        /// <summary>
        /// Only the fields shown here are written; File is converted only when it is set, so a null
        /// reference leaves the schema's File unset.
        /// </summary>
        internal override object GetSchemaObject()
        {
			var retVal = new AdminFileDescriptorType();

            retVal.id =  Id;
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
            if (File != null) {retVal.File = (ReferenceType) File.GetSchemaObject();}

            return retVal;
        }

        /// <summary>
        /// Fields are replaced only after the GET succeeds; on failure the converted exception is
        /// thrown and the view is unchanged.
        /// </summary>
        public override void UpdateViewData()
        {
            AdminFileDescriptorType tempVar;
            try
            {
                tempVar = Client.RestClient.GetForObject<AdminFileDescriptorType>(GetHref());
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            PopulateFromSchemaObject(tempVar, Client);
        }


        /// <summary>C#  View operation for AdminFileDescriptor named Delete.
        /// </summary>
        public void Delete()
        {
			try
			{
				// Deletes the resource at Href; this view object stays populated afterwards.
				Client.RestClient.Delete(Href);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
		}
	}
}
