/*
 * Holds one gateway NAT rule as an editable view object and converts it to and from its schema
 * type. PopulateFromSchemaObject lets the base class fill the shared extensible data first, then
 * copies the interface reference and six string fields, and calls AfterUpdateFromServer last.
 * GetSchemaObject works the other way, building a fresh schema object from the current property
 * values, so edits made through the setters reach the schema side only when it is called.
 */
using System.Xml;
using Schema = EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using GatewayNatRuleType = EvteTo.VimAutomation.Cloud.Schema.GatewayNatRuleType;
    using ObjectType = EvteTo.VimAutomation.Cloud.Schema.ObjectType;
    using ReferenceType = EvteTo.VimAutomation.Cloud.Schema.ReferenceType;
    using ReferencesListType = EvteTo.VimAutomation.Cloud.Schema.ReferencesListType;
    using VCloudExtensibleType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensibleType;
    using VCloudExtensionType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType;

    public class GatewayNatRule : VCloudExtensible
    {
        private Reference _interface;
        private string _originalIp;
        private string _originalPort;
        private string _translatedIp;
        private string _translatedPort;
        private string _protocol;
        private string _icmpSubType;

        /// <summary>
        /// Wraps a schema object: the base constructor gets the same arguments, then the rule
        /// fields here are filled from it.
        /// </summary>
        internal GatewayNatRule(GatewayNatRuleType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base state is copied first, and AfterUpdateFromServer is called only after every
            // field below has been assigned.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException if anything other than a GatewayNatRuleType is
            // passed.
            GatewayNatRuleType schemaObject = (GatewayNatRuleType) schemaObjectData;
            // The interface reference becomes a Reference view bound to the same client, while the
            // strings are copied as they are.
            _interface = schemaObject.Interface.ConvertFromSchemaObject<Reference>(client);
            _originalIp = schemaObject.OriginalIp;
            _originalPort = schemaObject.OriginalPort;
            _translatedIp = schemaObject.TranslatedIp;
            _translatedPort = schemaObject.TranslatedPort;
            _protocol = schemaObject.Protocol;
            _icmpSubType = schemaObject.IcmpSubType;
            AfterUpdateFromServer();
        }
        /// <summary>
        /// Leaves every field null, for building a new rule on the client side.
        /// </summary>
        public GatewayNatRule()
        {
        }
        public Reference Interface
        {
            get { return _interface; }
            set { _interface = value; }
        }
        public string OriginalIp
        {
            get { return _originalIp; }
            set { _originalIp = value; }
        }
        public string OriginalPort
        {
            get { return _originalPort; }
            set { _originalPort = value; }
        }
        public string TranslatedIp
        {
            get { return _translatedIp; }
            set { _translatedIp = value; }
        }
        public string TranslatedPort
        {
            get { return _translatedPort; }
            set { _translatedPort = value; }
        }
        public string Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }
        public string IcmpSubType
        {
            get { return _icmpSubType; }
            set { _icmpSubType = value; }
        }

        /// <summary>
        /// Unlike resource types, no href or type is copied here; only AnyAttr and the extension
        /// list come from the base, followed by the rule fields.
        /// </summary>
        internal override object GetSchemaObject()
        {
            GatewayNatRuleType schemaObject = new GatewayNatRuleType();
            schemaObject.AnyAttr = (XmlAttribute[]) AnyAttr;
            // A null extension array stays unset; otherwise each element is converted by its own
            // GetSchemaObject into a new array of the same length.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                schemaObject.VCloudExtension[i] = (VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // A null Interface leaves the schema's Interface unassigned instead of calling
            // GetSchemaObject on null.
            if (Interface != null)
                schemaObject.Interface = (ReferenceType)Interface.GetSchemaObject();
            schemaObject.OriginalIp = OriginalIp;
            schemaObject.OriginalPort = OriginalPort;
            schemaObject.TranslatedIp = TranslatedIp;
            schemaObject.TranslatedPort = TranslatedPort;
            schemaObject.Protocol = Protocol;
            schemaObject.IcmpSubType = IcmpSubType;
            return schemaObject;
        }
    }
}
