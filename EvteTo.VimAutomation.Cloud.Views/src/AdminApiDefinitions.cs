/*
 * Holds a set of admin API definitions as AdminApiDefinition view objects.
 * PopulateFromSchemaObject converts each schema entry into a view, and GetSchemaObject rebuilds an
 * AdminApiDefinitionsType by converting each view back through its own GetSchemaObject.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AdminApiDefinitions type.
    /// </summary>
    public class AdminApiDefinitions : VCloudExtensible
    {
        internal AdminApiDefinitions(AdminApiDefinitionsType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		private AdminApiDefinition[] _apiDefinition;
    
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AdminApiDefinitionsType data = (AdminApiDefinitionsType)schemaObjectData;

			// A null incoming ApiDefinition array leaves _apiDefinition as it was, so repopulating
			// keeps any earlier list; an empty array replaces it with a zero-length one.
			if (data.ApiDefinition != null)
			{
				this._apiDefinition = new AdminApiDefinition[data.ApiDefinition.Length];
				for (int i = 0; i < data.ApiDefinition.Length; i++)
				{
					_apiDefinition[i] = SchemaConvertable.ConvertFromSchemaObject<AdminApiDefinition>(data.ApiDefinition[i], client);
				}
			}
            AfterUpdateFromServer();
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AdminApiDefinitions()
        {
        }

        public AdminApiDefinition[] ApiDefinition
        {
            get { return _apiDefinition;}
            set { _apiDefinition = value;}
        }
        internal override object GetSchemaObject()
        {
			var retVal = new AdminApiDefinitionsType();

            retVal.AnyAttr =  (System.Xml.XmlAttribute[]) AnyAttr;
            if (VCloudExtension != null) {
                retVal.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    retVal.VCloudExtension[i] = (VCloudExtensionType) VCloudExtension[i].GetSchemaObject();}
            }
            // If ApiDefinition is null, the schema array stays unset; otherwise it is rebuilt at
            // the same length, so two definitions give an AdminApiDefinitionType[2].
            if (ApiDefinition != null) {
                retVal.ApiDefinition = new AdminApiDefinitionType[ApiDefinition.Length];
                for (int i = 0; i < ApiDefinition.Length; i++) {
                    retVal.ApiDefinition[i] = (AdminApiDefinitionType) ApiDefinition[i].GetSchemaObject();}
            }

            return retVal;
        }
    }
}
