/*
 * Converts one configuration entry of a deployment option section between the schema class of the
 * same name and a view class. Because the two classes share a name, the schema type is written
 * fully qualified throughout. PopulateFromSchemaObject copies the id, the default flag and the
 * extra attributes directly, and converts the label and description to OvfMsg views.
 * GetSchemaObject does the reverse, turning each OvfMsg back into a Msg_Type.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class DeploymentOptionSection_TypeConfiguration : SchemaConvertable
    {

        private string _id;
        /// <summary>
        /// Plain bool, always copied; false on a parameterless-constructed object.
        /// </summary>
        private bool _default;
        /// <summary>
        /// Extra XML attributes, kept as the same array the schema object holds.
        /// </summary>
        private XmlAttribute[] _anyAttr;
        private OvfMsg _label;
        private OvfMsg _description;
        internal DeploymentOptionSection_TypeConfiguration(EvteTo.VimAutomation.Cloud.Schema.DeploymentOptionSection_TypeConfiguration schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Throws InvalidCastException unless given the schema
            // DeploymentOptionSection_TypeConfiguration.
            EvteTo.VimAutomation.Cloud.Schema.DeploymentOptionSection_TypeConfiguration schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.DeploymentOptionSection_TypeConfiguration)(schemaObjectData));
            this._id = schemaObject.id;
            // @default escapes the C# keyword so that it can be used as a member name.
            this._default = schemaObject.@default;
            // The cast through object is a plain reference conversion; the array is shared, not
            // copied.
            this._anyAttr = ((System.Xml.XmlAttribute[])((object)(schemaObject.AnyAttr)));
            // Label and Description are each converted with the same client as the parent.
            this._label = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Label, client);
            this._description = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Description, client);
            this.AfterUpdateFromServer();
        }
        /// <summary>
        /// Fields start null and Default starts false.
        /// </summary>
        public DeploymentOptionSection_TypeConfiguration()
        {
        }
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        public bool Default
        {
            get
            {
                return this._default;
            }
            set
            {
                this._default = value;
            }
        }
        public XmlAttribute[] AnyAttr
        {
            get
            {
                return this._anyAttr;
            }
            set
            {
                this._anyAttr = value;
            }
        }
        public OvfMsg Label
        {
            get
            {
                return this._label;
            }
            set
            {
                this._label = value;
            }
        }
        public OvfMsg Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        /// <summary>
        /// Builds a new schema object on each call: id, default and AnyAttr are always written,
        /// while Label and Description are written only when non-null.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.DeploymentOptionSection_TypeConfiguration schemaObject = new EvteTo.VimAutomation.Cloud.Schema.DeploymentOptionSection_TypeConfiguration();
            schemaObject.id = this.Id;
            schemaObject.@default = this.Default;
            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])((object)(this.AnyAttr)));
            if ((this.Label != null))
            {
                // The OvfMsg view returns its schema form as object, which is cast to Msg_Type
                // here.
                schemaObject.Label = ((Msg_Type)(this.Label.GetSchemaObject()));
            }
            if ((this.Description != null))
            {
                schemaObject.Description = ((Msg_Type)(this.Description.GetSchemaObject()));
            }
            return schemaObject;
        }
    }
}
