/*
 * Wraps a server ACL rule as an editable view object with three converted access sections. The
 * schema-taking constructor fills the view through PopulateFromSchemaObject. GetSchemaObject
 * builds a new AclRuleType back from the current property values. UpdateViewData re-fetches the
 * rule from its href and repopulates it, and Delete removes it on the server. Both REST calls pass
 * any failure through ExceptionUtil.ConvertException and rethrow the converted exception.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AclRule type.
    /// </summary>
    public class AclRule : Entity
    {
        /// <summary>
        /// Used when wrapping data returned by the server; because PopulateFromSchemaObject is an
        /// override, the call runs this class's version, which copies the access sections as well
        /// as the base fields.
        /// </summary>
        internal AclRule(AclRuleType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		/// <summary>
		/// Each access section is held as a converted AclAccess view rather than the raw
		/// AclAccessType; these stay null for views built with the href or parameterless
		/// constructors until set or populated.
		/// </summary>
		private AclAccess _serviceResourceAccess;
		private AclAccess _organizationAccess;
		private AclAccess _principalAccess;
    
        /// <summary>
        /// Base fields are filled first and AfterUpdateFromServer runs last, so the hook sees every
        /// field already updated; passing anything other than an AclRuleType fails at the cast
        /// below with InvalidCastException.
        /// </summary>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AclRuleType data = (AclRuleType)schemaObjectData;
            _serviceResourceAccess = SchemaConvertable.ConvertFromSchemaObject<AclAccess>(data.ServiceResourceAccess, client);
            _organizationAccess = SchemaConvertable.ConvertFromSchemaObject<AclAccess>(data.OrganizationAccess, client);
            _principalAccess = SchemaConvertable.ConvertFromSchemaObject<AclAccess>(data.PrincipalAccess, client);

            AfterUpdateFromServer();
        }

        /// <summary>C#  constructor for the AclRule view class.
        /// </summary>
        public AclRule(string href, CloudClient client) : base(href, client)
        {
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AclRule()
        {
        }

        public AclAccess ServiceResourceAccess
        {
            get { return _serviceResourceAccess;}
            set { _serviceResourceAccess = value;}
        }
        public AclAccess OrganizationAccess
        {
            get { return _organizationAccess;}
            set { _organizationAccess = value;}
        }
        public AclAccess PrincipalAccess
        {
            get { return _principalAccess;}
            set { _principalAccess = value;}
        }
        /// <summary>
        /// Each nested view converts itself through its own GetSchemaObject, and the result gets
        /// fresh arrays, so two Link entries yield a new LinkType[2]; sections or arrays that are
        /// null are left unset on the schema object rather than emptied.
        /// </summary>
        internal override object GetSchemaObject()
        {
			var retVal = new AclRuleType();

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
            if (ServiceResourceAccess != null) {retVal.ServiceResourceAccess = (AclAccessType) ServiceResourceAccess.GetSchemaObject();}
            if (OrganizationAccess != null) {retVal.OrganizationAccess = (AclAccessType) OrganizationAccess.GetSchemaObject();}
            if (PrincipalAccess != null) {retVal.PrincipalAccess = (AclAccessType) PrincipalAccess.GetSchemaObject();}

            return retVal;
        }

        /// <summary>
        /// The fetch finishes before any field changes, so if the GET throws, the view keeps its
        /// previous data and only the converted exception leaves the method.
        /// </summary>
        public override void UpdateViewData()
        {
            AclRuleType tempVar;
            try
            {
                tempVar = Client.RestClient.GetForObject<AclRuleType>(GetHref());
            }
            catch (Exception ex)
            {
                throw ExceptionUtil.ConvertException(ex, Client);
            }
            PopulateFromSchemaObject(tempVar, Client);
        }


        /// <summary>C#  View operation for AclRule named Delete.
        /// </summary>
        public void Delete()
        {
			try
			{
				// Uses the Href property directly, while UpdateViewData uses GetHref(); the view's
				// fields are not cleared after the delete succeeds.
				Client.RestClient.Delete(Href);
			}
			catch (Exception ex)
			{
				throw ExceptionUtil.ConvertException(ex, Client);
			}
		}
	}
}
