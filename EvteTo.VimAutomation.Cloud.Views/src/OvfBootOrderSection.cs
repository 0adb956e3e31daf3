/*
 * View of an OVF boot order section that carries an optional instance id and a type string
 * alongside the inherited required flag, info message and attributes. It is filled from a
 * BootOrderSection_Type, and GetSchemaObject turns it back into a new one. The nullable InstanceId
 * maps onto the schema's value and Specified pair in both directions.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class OvfBootOrderSection : OvfEnvelopeSection
    {
        //Attribute Members
        private int? instanceIdField;
        /// <summary>
        /// The empty-string default holds only for views built with the parameterless or href
        /// constructor. PopulateFromSchemaObject replaces it with the schema's type as is, null
        /// included.
        /// </summary>
        private string typeField = "";

        //Constructors
        internal OvfBootOrderSection(BootOrderSection_Type schemaObject, CloudClient client)
            : base((Section_Type)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            BootOrderSection_Type schemaObject = (BootOrderSection_Type)schemaObjectData;
            this.typeField = schemaObject.type;
            // Example: instanceIdSpecified true with instanceId 2 gives InstanceId 2. A cleared
            // flag leaves InstanceId as it was.
            if (schemaObject.instanceIdSpecified)
            {
                this.instanceIdField = schemaObject.instanceId;
            }
            AfterUpdateFromServer();
        }

        public OvfBootOrderSection(string href, CloudClient client)
            : base(href, client)
        {
        }

        public OvfBootOrderSection()
            : base()
        {
        }
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        public int? InstanceId
        {
            get
            {
                return this.instanceIdField;
            }
            set
            {
                this.instanceIdField = value;
            }
        }

        internal override object GetSchemaObject()
        {
            BootOrderSection_Type schemaObject = new BootOrderSection_Type();

            // A null InstanceId is sent with instanceIdSpecified false, leaving the value member
            // as the new schema object had it. A set value is sent together with a true flag.
            if (this.InstanceId != null)
            {
                schemaObject.instanceId = (int)this.InstanceId;
                schemaObject.instanceIdSpecified = true;
            }
            else
            {
                schemaObject.instanceIdSpecified = false;
            }
            schemaObject.type = this.Type;
            // required comes from the inherited Required property. Info is converted only when
            // present, so a section without an info message still serializes.
            schemaObject.required = Required;
            schemaObject.AnyAttr = (XmlAttribute[])this.AnyAttr;

            if (this.Info != null)
            {
                schemaObject.Info = (Msg_Type)this.Info.GetSchemaObject();
            }
            return schemaObject;
        }
    }
}
