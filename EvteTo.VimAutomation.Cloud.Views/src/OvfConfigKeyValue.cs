/*
 * Abstract base for OVF configuration key and value entries, holding a key, a value and a required
 * flag read from a ConfigKeyValue_Type. Subclasses supply the concrete kind. This level copies the
 * three values in PopulateFromSchemaObject and exposes them as properties.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public abstract class OvfConfigKeyValue : SchemaConvertable
    {
        //Attribute Members
        private string keyField;
        private string valueField;
        /// <summary>
        /// Defaults to true for instances made through the parameterless constructor. Populating
        /// from a schema object overwrites it with the schema's required value, false included.
        /// </summary>
        private bool requiredField = true;

        //Constructors
        internal OvfConfigKeyValue(ConfigKeyValue_Type schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            ConfigKeyValue_Type schemaObject = (ConfigKeyValue_Type)schemaObjectData;
            this.keyField = schemaObject.key;
            this.valueField = schemaObject.value;
            // required is a plain bool with no Specified flag, so all three members are copied
            // unconditionally, unlike the nullable members in the other views.
            this.requiredField = schemaObject.required;
            AfterUpdateFromServer();
        }

        public OvfConfigKeyValue()
            : base()
        {
        }
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        public bool Required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }
    }
}
