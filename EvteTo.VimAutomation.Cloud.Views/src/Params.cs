using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Base for request parameter objects carrying a name and description.
    /// </summary>
    public class Params : VCloudExtensible
    {
        private String _name;
        private String _description;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a Params
        /// </summary>
        /// <param name="schemaObject">schema type to create the Params from</param>
        /// <param name="client">The client the object arrived from</param>
        internal Params(EvteTo.VimAutomation.Cloud.Schema.ParamsType schemaObject, CloudClient client)
            :base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populate the field from the provided schema object data.
        /// </summary>
        /// <param name="schemaObjectData">The schema object data to populate from</param>
        /// <param name="client">The client the object arrived from</param>
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.ParamsType)schemaObjectData;
            
            // The schema name attribute is lower-case name; Description is an element.
            _name = schemaType.name;
            _description = schemaType.Description;

            AfterUpdateFromServer();
        }

        public Params()
        {
        }
        
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        internal override object GetSchemaObject()
        {
            var obj = new Schema.ParamsType();
            // Name is set before extensions and Description after; the assignments are
            // independent, so order does not change the output.
            obj.name = this.Name;
            
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            obj.Description = this.Description;
            
            return obj;
        }
    }
}
