using System;
using Spring.Rest.Client;
using Spring.Http;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Capacity plus optional reserved, used and overhead figures; all three may be absent
    /// independently.
    /// </summary>
    public class CapacityWithUsage : Capacity
    {
        private Nullable<Int64> _reserved;
        private Nullable<Int64> _used;
        private Nullable<Int64> _overhead;
        
        /// <summary>
        /// Internal Constructor - Accepts a schema type and creates a CapacityWithUsage
        /// </summary>
        /// <param name="schemaObject">schema type to create the CapacityWithUsage from</param>
        /// <param name="client">The client the object arrived from</param>
        internal CapacityWithUsage(EvteTo.VimAutomation.Cloud.Schema.CapacityWithUsageType schemaObject, CloudClient client)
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
            // The base call fills Units, Allocated and Limit and already runs
            // AfterUpdateFromServer once, so it runs again after these fields.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaType = (EvteTo.VimAutomation.Cloud.Schema.CapacityWithUsageType)schemaObjectData;
            
            // Each usage value is copied only when its Specified flag is set; otherwise the
            // previous value remains.
            if (schemaType.ReservedSpecified)
            {
                _reserved = schemaType.Reserved;
            }
            if (schemaType.UsedSpecified)
            {
                _used = schemaType.Used;
            }
            if (schemaType.OverheadSpecified)
            {
                _overhead = schemaType.Overhead;
            }

            AfterUpdateFromServer();
        }

        public CapacityWithUsage()
        {
        }
        
        /// <summary>
        /// Gets or sets the reserved
        /// </summary>
        public Nullable<Int64> Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }
        
        /// <summary>
        /// Gets or sets the Used
        /// </summary>
        public Nullable<Int64> Used
        {
            get { return _used; }
            set { _used = value; }
        }
        
        /// <summary>
        /// Gets or sets the Overhead.
        /// Represents resources that cannot be directly allocated but are still in use by the system.
        /// Examples include hypervisor memory overhead and storage used internally by vCloud Director to support functions such as streamed catalog item downloads.
        /// </summary>
        public Nullable<Int64> Overhead
        {
            get { return _overhead; }
            set { _overhead = value; }
        }
        
        /// <summary>
        /// Rebuilds the inherited Capacity fields here instead of calling the base method, so any
        /// new Capacity field must be added in both places.
        /// </summary>
        internal override object GetSchemaObject()
        {
            var obj = new Schema.CapacityWithUsageType();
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
            // Each null value clears its Specified flag, so the XML carries only figures that are
            // present; for example Used = 0 is sent, Used = null is not.
            if (this.Reserved != null)
            {
                obj.Reserved = this.Reserved.Value;
                obj.ReservedSpecified = true;
            }
            else
            {
                obj.ReservedSpecified = false;
            }
            if (this.Used != null)
            {
                obj.Used = this.Used.Value;
                obj.UsedSpecified = true;
            }
            else
            {
                obj.UsedSpecified = false;
            }
            if (this.Overhead != null)
            {
                obj.Overhead = this.Overhead.Value;
                obj.OverheadSpecified = true;
            }
            else
            {
                obj.OverheadSpecified = false;
            }
            
            return obj;
        }
    }
}
