/*
 * Carries the settings for creating a virtual data center between the generated schema type
 * CreateVdcParamsType and a view object with settable properties. Server data comes in through the
 * internal constructor, which hands the schema object to the base class and then to
 * PopulateFromSchemaObject. That method copies plain fields, converts nested schema objects with
 * SchemaConvertable.ConvertFromSchemaObject, and turns each value/Specified pair into a nullable
 * field. GetSchemaObject reverses the mapping into a fresh CreateVdcParamsType, writing each
 * nullable back as a value plus Specified flag. It also writes the inherited Name, Description,
 * AnyAttr and VCloudExtension values by casting the new object to its base schema types.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class CreateVdcParams : Params
    {

        /// <summary>
        /// Stored exactly as the schema string gives it; no check against any set of allowed values
        /// is made here.
        /// </summary>
        private string _allocationModel;
        /// <summary>
        /// Null on an object built with the parameterless constructor; GetSchemaObject converts it
        /// only when it is non-null.
        /// </summary>
        private ComputeCapacity _computeCapacity;
        /// <summary>
        /// The nullable quota fields use null to mean "not specified", standing in for the schema's
        /// separate value and Specified members.
        /// </summary>
        private System.Nullable<int> _nicQuota;
        private System.Nullable<int> _networkQuota;
        private System.Nullable<int> _vmQuota;
        private System.Nullable<bool> _isEnabled;
        /// <summary>
        /// Holds one view element per schema element, in the same order; stays null when the schema
        /// array is null.
        /// </summary>
        private VdcStorageProfileParams[] _vdcStorageProfile;
        /// <summary>
        /// Kept as the double the schema supplies; no range is enforced here.
        /// </summary>
        private System.Nullable<double> _resourceGuaranteedMemory;
        private System.Nullable<double> _resourceGuaranteedCpu;
        private System.Nullable<long> _vCpuInMhz;
        private System.Nullable<bool> _isThinProvision;
        private Reference _networkPoolReference;
        private Reference _providerVdcReference;
        private System.Nullable<bool> _usesFastProvisioning;
        /// <summary>
        /// Plain bool with no Specified counterpart, so it is always copied in both directions and
        /// is false on a parameterless-constructed object.
        /// </summary>
        private bool _overCommitAllowed;
        /// <summary>
        /// Wraps a schema object received from the server: the base constructor runs first, then
        /// PopulateFromSchemaObject fills this class's fields from the same object.
        /// </summary>
        internal CreateVdcParams(CreateVdcParamsType schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Base fields are filled first, so inherited state is in place before the subclass
            // fields and before the final AfterUpdateFromServer call.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Throws InvalidCastException if the object passed in is not a CreateVdcParamsType.
            CreateVdcParamsType schemaObject = ((CreateVdcParamsType)(schemaObjectData));
            this._allocationModel = schemaObject.AllocationModel;
            this._computeCapacity = SchemaConvertable.ConvertFromSchemaObject<ComputeCapacity>(schemaObject.ComputeCapacity, client);
            // An optional value is copied only when its Specified flag is true; otherwise the
            // field keeps its previous value, which is null on a new object. Example:
            // NicQuotaSpecified false with NicQuota 0 leaves NicQuota null, not 0.
            if ((schemaObject.NicQuotaSpecified == true))
            {
                this._nicQuota = new System.Nullable<int>(schemaObject.NicQuota);
            }
            if ((schemaObject.NetworkQuotaSpecified == true))
            {
                this._networkQuota = new System.Nullable<int>(schemaObject.NetworkQuota);
            }
            if ((schemaObject.VmQuotaSpecified == true))
            {
                this._vmQuota = new System.Nullable<int>(schemaObject.VmQuota);
            }
            if ((schemaObject.IsEnabledSpecified == true))
            {
                this._isEnabled = new System.Nullable<bool>(schemaObject.IsEnabled);
            }
            // A null schema array leaves the field untouched; an empty array yields a view array
            // of length 0.
            if ((schemaObject.VdcStorageProfile != null))
            {
                this._vdcStorageProfile = new VdcStorageProfileParams[schemaObject.VdcStorageProfile.Length];
                // Converts element by element, so index i in the view array matches index i in the
                // schema array.
                for (int i = 0; (i < schemaObject.VdcStorageProfile.Length); i = (i + 1))
                {
                    this._vdcStorageProfile[i] = SchemaConvertable.ConvertFromSchemaObject<VdcStorageProfileParams>(schemaObject.VdcStorageProfile[i], client);
                }
            }
            if ((schemaObject.ResourceGuaranteedMemorySpecified == true))
            {
                this._resourceGuaranteedMemory = new System.Nullable<double>(schemaObject.ResourceGuaranteedMemory);
            }
            if ((schemaObject.ResourceGuaranteedCpuSpecified == true))
            {
                this._resourceGuaranteedCpu = new System.Nullable<double>(schemaObject.ResourceGuaranteedCpu);
            }
            if ((schemaObject.VCpuInMhzSpecified == true))
            {
                this._vCpuInMhz = new System.Nullable<long>(schemaObject.VCpuInMhz);
            }
            if ((schemaObject.IsThinProvisionSpecified == true))
            {
                this._isThinProvision = new System.Nullable<bool>(schemaObject.IsThinProvision);
            }
            // Both references are converted with the same client that is used for the rest of the
            // object.
            this._networkPoolReference = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.NetworkPoolReference, client);
            this._providerVdcReference = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.ProviderVdcReference, client);
            if ((schemaObject.UsesFastProvisioningSpecified == true))
            {
                this._usesFastProvisioning = new System.Nullable<bool>(schemaObject.UsesFastProvisioning);
            }
            // Copied unconditionally because no Specified flag is read for it.
            this._overCommitAllowed = schemaObject.OverCommitAllowed;
            // Runs only after every field has been assigned, so it sees the fully populated
            // object.
            this.AfterUpdateFromServer();
        }
        /// <summary>
        /// For callers building a request from scratch: every nullable, string and reference field
        /// starts null, and OverCommitAllowed starts false.
        /// </summary>
        public CreateVdcParams()
        {
        }
        /// <summary>
        /// The value is sent unchanged by GetSchemaObject, including null.
        /// </summary>
        public string AllocationModel
        {
            get
            {
                return this._allocationModel;
            }
            set
            {
                this._allocationModel = value;
            }
        }
        public ComputeCapacity ComputeCapacity
        {
            get
            {
                return this._computeCapacity;
            }
            set
            {
                this._computeCapacity = value;
            }
        }
        /// <summary>
        /// Setting null makes GetSchemaObject emit NicQuotaSpecified = false; every other nullable
        /// property of this class behaves the same way.
        /// </summary>
        public System.Nullable<int> NicQuota
        {
            get
            {
                return this._nicQuota;
            }
            set
            {
                this._nicQuota = value;
            }
        }
        public System.Nullable<int> NetworkQuota
        {
            get
            {
                return this._networkQuota;
            }
            set
            {
                this._networkQuota = value;
            }
        }
        public System.Nullable<int> VmQuota
        {
            get
            {
                return this._vmQuota;
            }
            set
            {
                this._vmQuota = value;
            }
        }
        public System.Nullable<bool> IsEnabled
        {
            get
            {
                return this._isEnabled;
            }
            set
            {
                this._isEnabled = value;
            }
        }
        /// <summary>
        /// Returns the stored array itself, so edits to its elements change what GetSchemaObject
        /// later sends.
        /// </summary>
        public VdcStorageProfileParams[] VdcStorageProfile
        {
            get
            {
                return this._vdcStorageProfile;
            }
            set
            {
                this._vdcStorageProfile = value;
            }
        }
        public System.Nullable<double> ResourceGuaranteedMemory
        {
            get
            {
                return this._resourceGuaranteedMemory;
            }
            set
            {
                this._resourceGuaranteedMemory = value;
            }
        }
        public System.Nullable<double> ResourceGuaranteedCpu
        {
            get
            {
                return this._resourceGuaranteedCpu;
            }
            set
            {
                this._resourceGuaranteedCpu = value;
            }
        }
        public System.Nullable<long> VCpuInMhz
        {
            get
            {
                return this._vCpuInMhz;
            }
            set
            {
                this._vCpuInMhz = value;
            }
        }
        public System.Nullable<bool> IsThinProvision
        {
            get
            {
                return this._isThinProvision;
            }
            set
            {
                this._isThinProvision = value;
            }
        }
        public Reference NetworkPoolReference
        {
            get
            {
                return this._networkPoolReference;
            }
            set
            {
                this._networkPoolReference = value;
            }
        }
        public Reference ProviderVdcReference
        {
            get
            {
                return this._providerVdcReference;
            }
            set
            {
                this._providerVdcReference = value;
            }
        }
        public System.Nullable<bool> UsesFastProvisioning
        {
            get
            {
                return this._usesFastProvisioning;
            }
            set
            {
                this._usesFastProvisioning = value;
            }
        }
        /// <summary>
        /// Always serialized, including the default false.
        /// </summary>
        public bool OverCommitAllowed
        {
            get
            {
                return this._overCommitAllowed;
            }
            set
            {
                this._overCommitAllowed = value;
            }
        }
        /// <summary>
        /// Builds a new CreateVdcParamsType on each call from the current property values. Nested
        /// objects are converted through their own GetSchemaObject, while AnyAttr is passed on as
        /// the same array.
        /// </summary>
        internal override object GetSchemaObject()
        {
            CreateVdcParamsType schemaObject = new CreateVdcParamsType();
            ((ParamsType)(schemaObject)).name = this.Name;
            ((VCloudExtensibleType)(schemaObject)).AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // Extensions are converted one by one; a null VCloudExtension leaves the schema member
            // unset rather than writing an empty array.
            if ((this.VCloudExtension != null))
            {
                ((VCloudExtensibleType)(schemaObject)).VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    ((VCloudExtensibleType)(schemaObject)).VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            ((ParamsType)(schemaObject)).Description = this.Description;
            // Copied directly, including null.
            schemaObject.AllocationModel = this.AllocationModel;
            // A null nested object is skipped, which leaves the schema member unset.
            if ((this.ComputeCapacity != null))
            {
                schemaObject.ComputeCapacity = ((ComputeCapacityType)(this.ComputeCapacity.GetSchemaObject()));
            }
            // Each nullable maps to a value plus a Specified flag. NicQuota = 5 gives NicQuota 5
            // and NicQuotaSpecified true. Null leaves NicQuota at its default and sets
            // NicQuotaSpecified false, so the two cases stay distinguishable.
            if ((this.NicQuota.HasValue == true))
            {
                schemaObject.NicQuota = this.NicQuota.Value;
                schemaObject.NicQuotaSpecified = true;
            }
            else
            {
                schemaObject.NicQuotaSpecified = false;
            }
            if ((this.NetworkQuota.HasValue == true))
            {
                schemaObject.NetworkQuota = this.NetworkQuota.Value;
                schemaObject.NetworkQuotaSpecified = true;
            }
            else
            {
                schemaObject.NetworkQuotaSpecified = false;
            }
            if ((this.VmQuota.HasValue == true))
            {
                schemaObject.VmQuota = this.VmQuota.Value;
                schemaObject.VmQuotaSpecified = true;
            }
            else
            {
                schemaObject.VmQuotaSpecified = false;
            }
            if ((this.IsEnabled.HasValue == true))
            {
                schemaObject.IsEnabled = this.IsEnabled.Value;
                schemaObject.IsEnabledSpecified = true;
            }
            else
            {
                schemaObject.IsEnabledSpecified = false;
            }
            // Written with the same length and order as the view array; a null array is not
            // written.
            if ((this.VdcStorageProfile != null))
            {
                schemaObject.VdcStorageProfile = new VdcStorageProfileParamsType[this.VdcStorageProfile.Length];
                for (int i = 0; (i < this.VdcStorageProfile.Length); i = (i + 1))
                {
                    schemaObject.VdcStorageProfile[i] = ((VdcStorageProfileParamsType)(this.VdcStorageProfile[i].GetSchemaObject()));
                }
            }
            if ((this.ResourceGuaranteedMemory.HasValue == true))
            {
                schemaObject.ResourceGuaranteedMemory = this.ResourceGuaranteedMemory.Value;
                schemaObject.ResourceGuaranteedMemorySpecified = true;
            }
            else
            {
                schemaObject.ResourceGuaranteedMemorySpecified = false;
            }
            if ((this.ResourceGuaranteedCpu.HasValue == true))
            {
                schemaObject.ResourceGuaranteedCpu = this.ResourceGuaranteedCpu.Value;
                schemaObject.ResourceGuaranteedCpuSpecified = true;
            }
            else
            {
                schemaObject.ResourceGuaranteedCpuSpecified = false;
            }
            if ((this.VCpuInMhz.HasValue == true))
            {
                schemaObject.VCpuInMhz = this.VCpuInMhz.Value;
                schemaObject.VCpuInMhzSpecified = true;
            }
            else
            {
                schemaObject.VCpuInMhzSpecified = false;
            }
            if ((this.IsThinProvision.HasValue == true))
            {
                schemaObject.IsThinProvision = this.IsThinProvision.Value;
                schemaObject.IsThinProvisionSpecified = true;
            }
            else
            {
                schemaObject.IsThinProvisionSpecified = false;
            }
            // Each reference is converted only when present; a null reference leaves the schema
            // member unset.
            if ((this.NetworkPoolReference != null))
            {
                schemaObject.NetworkPoolReference = ((ReferenceType)(this.NetworkPoolReference.GetSchemaObject()));
            }
            if ((this.ProviderVdcReference != null))
            {
                schemaObject.ProviderVdcReference = ((ReferenceType)(this.ProviderVdcReference.GetSchemaObject()));
            }
            if ((this.UsesFastProvisioning.HasValue == true))
            {
                schemaObject.UsesFastProvisioning = this.UsesFastProvisioning.Value;
                schemaObject.UsesFastProvisioningSpecified = true;
            }
            else
            {
                schemaObject.UsesFastProvisioningSpecified = false;
            }
            // Written without a flag, so false is sent whenever the property was never set.
            schemaObject.OverCommitAllowed = this.OverCommitAllowed;
            return schemaObject;
        }
    }
}
