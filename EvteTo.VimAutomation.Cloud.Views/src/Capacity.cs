using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents an allocation of resources in a provider vDC.
    /// </summary>
    public class Capacity : VCloudExtensible
    {
        /// <summary>
        /// Limit is a plain Int64, always written, while Allocated is optional and may be absent.
        /// </summary>
        private String _units;
        private Nullable<Int64> _allocated;
        private Int64 _limit;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a Capacity
        /// </summary>
        /// <param name="schemaObject">schema type to create the Capacity from</param>
        /// <param name="client">The client the object arrived from</param>
        internal Capacity(EvteTo.VimAutomation.Cloud.Schema.CapacityType schemaObject, CloudClient client)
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
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.CapacityType)schemaObjectData;
            
            _units = schemaType.Units;
            // If the server omits Allocated, any earlier value stays in place rather than becoming
            // null.
            if (schemaType.AllocatedSpecified)
            {
                _allocated = schemaType.Allocated;
            }
            // Limit has no Specified flag, so a missing value arrives as 0 and is kept as 0.
            _limit = schemaType.Limit;

            AfterUpdateFromServer();
        }

        public Capacity()
        {
        }
        
        /// <summary>
        /// Gets or sets the Units
        /// </summary>
        public String Units
        {
            get { return _units; }
            set { _units = value; }
        }
        
        /// <summary>
        /// Gets or sets the Allocated
        /// </summary>
        public Nullable<Int64> Allocated
        {
            get { return _allocated; }
            set { _allocated = value; }
        }
        
        /// <summary>
        /// Gets or sets the Limit
        /// </summary>
        public Int64 Limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        
        internal override object GetSchemaObject()
        {
            var obj = new Schema.CapacityType();
            obj.AnyAttr = (XmlAttribute[]) this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                obj.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    obj.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            obj.Units = this.Units;
            // Null Allocated clears the flag so the element is omitted; 0 is sent as a real value.
            if (this.Allocated != null)
            {
                obj.Allocated = this.Allocated.Value;
                obj.AllocatedSpecified = true;
            }
            else
            {
                obj.AllocatedSpecified = false;
            }
            
            obj.Limit = this.Limit;
            
            return obj;
        }
    }
}
