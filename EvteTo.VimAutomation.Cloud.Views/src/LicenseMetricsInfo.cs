/*
 * Carries one cloud's license usage figures as nullable properties and converts them to and from
 * the schema type LicenseMetricsInfoType. PopulateFromSchemaObject copies each value only when its
 * ...Specified flag is set. GetSchemaObject writes each value back with a flag derived from
 * whether the property is null. It has no methods of its own that call the server; License
 * converts it as part of its own schema object.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using Schema = EvteTo.VimAutomation.Cloud.Schema;

    
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Xml;
    
    ///<summary> 
    ///A container for VRam, vCPU, RunningVMs and PhysicalMemoryUsed metrics for a single cloud 
    ///</summary> 
    public class LicenseMetricsInfo : Resource
    {
        /// <summary>
        /// Each field is null when the matching ...Specified flag was false; the counters are long,
        /// while _physicalSocketCount is int.
        /// </summary>
        private Nullable<long> _vRAM;
        private Nullable<long> _vCPU;
        private Nullable<long> _runningVMs;
        private Nullable<long> _physicalMemoryUsed;
        private Nullable<int> _physicalSocketCount;
        private Nullable<long> _availablePhysicalMemory;
        private Nullable<DateTime> _lastUpdate;
        private Nullable<bool> _publishingToRemoteSites;
        private Nullable<bool> _subscribingToRemoteSites;
        

        internal LicenseMetricsInfo(Schema.LicenseMetricsInfoType schemaObject, CloudClient client)
                    : base(schemaObject, client)
        {
            // Fills the view right away from the given schema object.
            PopulateFromSchemaObject(schemaObject, client);
        }
    
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base fills the inherited members; the cast then throws InvalidCastException
            // unless a LicenseMetricsInfoType was passed.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.LicenseMetricsInfoType data = (Schema.LicenseMetricsInfoType) schemaObjectData;
            
            
            // The schema names are vRAM and vCPU, while the view's properties are VRAM and VCPU.
            // When a flag is false the field keeps its earlier value, which is null for a new
            // object; vRAM 4096 with its flag set becomes 4096.
            if (data.vRAMSpecified)
            {
                _vRAM = data.vRAM;
            }
            
            if (data.vCPUSpecified)
            {
                _vCPU = data.vCPU;
            }
            
            if (data.RunningVMsSpecified)
            {
                _runningVMs = data.RunningVMs;
            }
            
            if (data.PhysicalMemoryUsedSpecified)
            {
                _physicalMemoryUsed = data.PhysicalMemoryUsed;
            }

            // PhysicalSocketCount follows the same flag rule but stays an int.
            if (data.PhysicalSocketCountSpecified)
            {
                _physicalSocketCount = data.PhysicalSocketCount;
            }
            
            if (data.AvailablePhysicalMemorySpecified)
            {
                _availablePhysicalMemory = data.AvailablePhysicalMemory;
            }
            
            // LastUpdate is copied as the schema's DateTime value, with no time-zone conversion.
            if (data.LastUpdateSpecified)
            {
                _lastUpdate = data.LastUpdate;
            }
            
            if (data.PublishingToRemoteSitesSpecified)
            {
                _publishingToRemoteSites = data.PublishingToRemoteSites;
            }
            
            if (data.SubscribingToRemoteSitesSpecified)
            {
                _subscribingToRemoteSites = data.SubscribingToRemoteSites;
            }
            
            // Called only after all nine metric fields have been handled.
            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// Passes href and client to the base only; every metric field stays null.
        /// </summary>
        public LicenseMetricsInfo(string href, CloudClient client)
            : base(href,client)
        {
        }
        
        public LicenseMetricsInfo()
        {
        }
        
        ///<summary> 
        ///Amount of vRAM 
        ///</summary> 
        public Nullable<long> VRAM
        {
            get
            {
                return this._vRAM;
            }
            set
            {
                this._vRAM = value;
            }
        }
        
        ///<summary> 
        ///Amount of vCPU. 
        ///</summary> 
        public Nullable<long> VCPU
        {
            get
            {
                return this._vCPU;
            }
            set
            {
                this._vCPU = value;
            }
        }
        
        ///<summary> 
        ///Number of powered on VMs 
        ///</summary> 
        public Nullable<long> RunningVMs
        {
            get
            {
                return this._runningVMs;
            }
            set
            {
                this._runningVMs = value;
            }
        }
        
        ///<summary> 
        ///Amount of memory used by cloud 
        ///</summary> 
        public Nullable<long> PhysicalMemoryUsed
        {
            get
            {
                return this._physicalMemoryUsed;
            }
            set
            {
                this._physicalMemoryUsed = value;
            }
        }

        /// <summary>
        /// Number of physical sockets used by the cloud
        /// </summary>
        public Nullable<int> PhysicalSocketCount
        {
            get
            {
                return _physicalSocketCount;
            }
            set
            {
                _physicalSocketCount = value;
            }
        }
        
        ///<summary> 
        ///Amount of available physical memory 
        ///</summary> 
        public Nullable<long> AvailablePhysicalMemory
        {
            get
            {
                return this._availablePhysicalMemory;
            }
            set
            {
                this._availablePhysicalMemory = value;
            }
        }
        
        ///<summary> 
        ///Date and time of the last update of the metrics 
        ///</summary> 
        public Nullable<DateTime> LastUpdate
        {
            get
            {
                return this._lastUpdate;
            }
            set
            {
                this._lastUpdate = value;
            }
        }
        
        ///<summary> 
        ///Indicates whether the cloud is sending licensing usage metrics to a remote location 
        ///</summary> 
        public Nullable<bool> PublishingToRemoteSites
        {
            get
            {
                return this._publishingToRemoteSites;
            }
            set
            {
                this._publishingToRemoteSites = value;
            }
        }
        
        ///<summary> 
        ///Indicates whether the cloud is receiving licensing usage metrics from a remote location 
        ///</summary> 
        public Nullable<bool> SubscribingToRemoteSites
        {
            get
            {
                return this._subscribingToRemoteSites;
            }
            set
            {
                this._subscribingToRemoteSites = value;
            }
        }
        

        /// <summary>
        /// Builds a new schema object from the inherited type, href, attributes, extensions and
        /// links, then from each metric; the inherited links and extensions convert themselves one
        /// element at a time.
        /// </summary>
        internal override object GetSchemaObject()
        {
            Schema.LicenseMetricsInfoType schemaObject = new Schema.LicenseMetricsInfoType();
            
            schemaObject.type = Type;
            
            schemaObject.href = Href;
            
            
            // The as cast leaves AnyAttr null unless it already holds an XmlAttribute array.
            schemaObject.AnyAttr = AnyAttr as XmlAttribute[];
            
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for(int i = 0; i < this.VCloudExtension.Length; i++)
                {        
                    schemaObject.VCloudExtension[i] = (Schema.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            if (this.Link != null)
            {
                schemaObject.Link = new Schema.LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {        
                    schemaObject.Link[i] = (Schema.LinkType) this.Link[i].GetSchemaObject();
                }
            }
            
            
            // A non-null VRAM is unwrapped into vRAM with vRAMSpecified set to true, so 4096 gives
            // 4096 and true; null sets the flag to false and leaves vRAM at 0, marking it absent.
            // Each metric below repeats this.
            if (VRAM != null)
            {
                schemaObject.vRAM = (long) VRAM;
                schemaObject.vRAMSpecified = true;
            }
            else
            {
                schemaObject.vRAMSpecified = false;
            }
            
            
            if (VCPU != null)
            {
                schemaObject.vCPU = (long) VCPU;
                schemaObject.vCPUSpecified = true;
            }
            else
            {
                schemaObject.vCPUSpecified = false;
            }
            
            
            if (RunningVMs != null)
            {
                schemaObject.RunningVMs = (long) RunningVMs;
                schemaObject.RunningVMsSpecified = true;
            }
            else
            {
                schemaObject.RunningVMsSpecified = false;
            }
            
            
            if (PhysicalMemoryUsed != null)
            {
                schemaObject.PhysicalMemoryUsed = (long) PhysicalMemoryUsed;
                schemaObject.PhysicalMemoryUsedSpecified = true;
            }
            else
            {
                schemaObject.PhysicalMemoryUsedSpecified = false;
            }

            if (PhysicalSocketCount != null)
            {
                // The explicit cast unwraps the nullable int into the schema's value.
                schemaObject.PhysicalSocketCount = (int)PhysicalSocketCount;
                schemaObject.PhysicalSocketCountSpecified = true;
            }
            else
            {
                schemaObject.PhysicalSocketCountSpecified = false;
            }
            
            
            if (AvailablePhysicalMemory != null)
            {
                schemaObject.AvailablePhysicalMemory = (long) AvailablePhysicalMemory;
                schemaObject.AvailablePhysicalMemorySpecified = true;
            }
            else
            {
                schemaObject.AvailablePhysicalMemorySpecified = false;
            }
            
            
            if (LastUpdate != null)
            {
                schemaObject.LastUpdate = (DateTime) LastUpdate;
                schemaObject.LastUpdateSpecified = true;
            }
            else
            {
                schemaObject.LastUpdateSpecified = false;
            }
            
            
            if (PublishingToRemoteSites != null)
            {
                schemaObject.PublishingToRemoteSites = (bool) PublishingToRemoteSites;
                schemaObject.PublishingToRemoteSitesSpecified = true;
            }
            else
            {
                schemaObject.PublishingToRemoteSitesSpecified = false;
            }
            
            
            if (SubscribingToRemoteSites != null)
            {
                schemaObject.SubscribingToRemoteSites = (bool) SubscribingToRemoteSites;
                schemaObject.SubscribingToRemoteSitesSpecified = true;
            }
            else
            {
                schemaObject.SubscribingToRemoteSitesSpecified = false;
            }
            
            
            // A new object is built on every call, so later edits to it do not reach this view.
            return schemaObject;
        }
    }
}
