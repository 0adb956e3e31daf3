/*
 * Holds a list of ACL rules as AclRule view objects. PopulateFromSchemaObject converts each
 * incoming AclRuleType into a view, and GetSchemaObject converts each view back into a new
 * AclRulesType, element by element.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AclRules type.
    /// </summary>
    public class AclRules : VCloudExtensible
    {
        internal AclRules(AclRulesType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		private AclRule[] _aclRule;
    
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AclRulesType data = (AclRulesType)schemaObjectData;

			// When the incoming array is null, _aclRule is not touched, so a refresh keeps
			// whatever array was held before; an empty incoming array gives a new zero-length
			// array.
			if (data.AclRule != null)
			{
				this._aclRule = new AclRule[data.AclRule.Length];
				for (int i = 0; i < data.AclRule.Length; i++)
				{
					_aclRule[i] = SchemaConvertable.ConvertFromSchemaObject<AclRule>(data.AclRule[i], client);
				}
			}
            AfterUpdateFromServer();
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AclRules()
        {
        }

        public AclRule[] AclRule
        {
            get { return _aclRule;}
            set { _aclRule = value;}
        }
        internal override object GetSchemaObject()
        {
			var retVal = new AclRulesType();

            retVal.AnyAttr =  (System.Xml.XmlAttribute[]) AnyAttr;
            if (VCloudExtension != null) {
                retVal.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    retVal.VCloudExtension[i] = (VCloudExtensionType) VCloudExtension[i].GetSchemaObject();}
            }
            // A null AclRule property leaves the schema's AclRule unset; otherwise a new array of
            // the same length is filled, so three rules give an AclRuleType[3].
            if (AclRule != null) {
                retVal.AclRule = new AclRuleType[AclRule.Length];
                for (int i = 0; i < AclRule.Length; i++) {
                    retVal.AclRule[i] = (AclRuleType) AclRule[i].GetSchemaObject();}
            }

            return retVal;
        }
    }
}
