/*
 * Holds one QueryResultOrgVdcRecordType, whose values are mostly resource figures and item counts,
 * as a class with nullable properties, and converts it in both directions. The internal
 * constructor calls PopulateFromSchemaObject. That method runs the base population and copies
 * name, providerVdcName, providerVdc, orgName and status directly. It copies each long, int and
 * bool value only when its Specified flag is true, then calls AfterUpdateFromServer.
 * GetSchemaObject rebuilds a new schema object from the properties and the inherited Id, Href,
 * Type, AnyAttr, Link and Metadata. Each null nullable becomes a false Specified flag, so absent
 * values stay absent across a round trip.
 */
using System;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    #pragma warning disable 108, 114
    public class QueryResultOrgVdcRecord : QueryResultRecord
    {
        private System.String _nameField;
        private System.Nullable<bool> _isEnabledField;
        /// <summary>
        /// The nine long fields from here on hold the schema's long values; null means the matching
        /// Specified flag was false, and 0 is a real reading.
        /// </summary>
        private System.Nullable<long> _cpuAllocationMhzField;
        private System.Nullable<long> _cpuLimitMhzField;
        private System.Nullable<long> _cpuUsedMhzField;
        private System.Nullable<long> _memoryAllocationMBField;
        private System.Nullable<long> _memoryLimitMBField;
        private System.Nullable<long> _memoryUsedMBField;
        private System.Nullable<long> _storageAllocationMBField;
        private System.Nullable<long> _storageLimitMBField;
        private System.Nullable<long> _storageUsedMBField;
        private System.String _providerVdcNameField;
        private System.String _providerVdcField;
        private System.String _orgNameField;
        /// <summary>
        /// The count fields are int, not long, and follow the same null-means-unspecified rule.
        /// </summary>
        private System.Nullable<int> _numberOfVAppsField;
        private System.Nullable<int> _numberOfMediaField;
        private System.Nullable<int> _numberOfDisksField;
        private System.Nullable<int> _numberOfVAppTemplatesField;
        private System.Nullable<bool> _isSystemVdcField;
        private System.Nullable<bool> _isBusyField;
        private System.String _statusField;
        private System.Nullable<int> _numberOfDatastoresField;
        private System.Nullable<int> _numberOfStorageProfilesField;

        /// <summary>
        /// Fills every field of this class from schemaObject right after base construction, so the
        /// new record mirrors the server-side object.
        /// </summary>
        internal QueryResultOrgVdcRecord(QueryResultOrgVdcRecordType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base class's population runs first; the fields of this class are assigned
            // afterwards, and AfterUpdateFromServer runs only once all of them are set.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // Passing any schema type other than QueryResultOrgVdcRecordType makes this cast throw
            // InvalidCastException.
            QueryResultOrgVdcRecordType so = (QueryResultOrgVdcRecordType)schemaObjectData;

            _nameField = so.name;

            // A false isEnabledSpecified leaves _isEnabledField unchanged: null on a fresh record,
            // or the previous value if the same object is populated again.
            if(so.isEnabledSpecified)
                _isEnabledField = so.isEnabled;

            if(so.cpuAllocationMhzSpecified)
                _cpuAllocationMhzField = so.cpuAllocationMhz;

            if(so.cpuLimitMhzSpecified)
                _cpuLimitMhzField = so.cpuLimitMhz;

            // Example: cpuUsedMhzSpecified true with cpuUsedMhz 0 gives CpuUsedMhz 0, while a
            // false flag keeps it null, so callers can tell a zero reading from a missing one.
            if(so.cpuUsedMhzSpecified)
                _cpuUsedMhzField = so.cpuUsedMhz;

            if(so.memoryAllocationMBSpecified)
                _memoryAllocationMBField = so.memoryAllocationMB;

            if(so.memoryLimitMBSpecified)
                _memoryLimitMBField = so.memoryLimitMB;

            if(so.memoryUsedMBSpecified)
                _memoryUsedMBField = so.memoryUsedMB;

            // Allocation, limit and used values are copied one by one with no comparison between
            // them, so a used figure above its limit is kept exactly as received.
            if(so.storageAllocationMBSpecified)
                _storageAllocationMBField = so.storageAllocationMB;

            if(so.storageLimitMBSpecified)
                _storageLimitMBField = so.storageLimitMB;

            if(so.storageUsedMBSpecified)
                _storageUsedMBField = so.storageUsedMB;

            // These strings have no Specified flag; a null in the schema object becomes a null
            // property.
            _providerVdcNameField = so.providerVdcName;

            _providerVdcField = so.providerVdc;

            _orgNameField = so.orgName;

            // Each count is guarded by its own flag, so any subset of the counts may be present;
            // for example, only numberOfMediaSpecified being true leaves the other counts null.
            if(so.numberOfVAppsSpecified)
                _numberOfVAppsField = so.numberOfVApps;

            if(so.numberOfMediaSpecified)
                _numberOfMediaField = so.numberOfMedia;

            if(so.numberOfDisksSpecified)
                _numberOfDisksField = so.numberOfDisks;

            if(so.numberOfVAppTemplatesSpecified)
                _numberOfVAppTemplatesField = so.numberOfVAppTemplates;

            if(so.isSystemVdcSpecified)
                _isSystemVdcField = so.isSystemVdc;

            if(so.isBusySpecified)
                _isBusyField = so.isBusy;

            // Status is copied as a plain string; this class neither checks nor interprets its
            // content.
            _statusField = so.status;

            if(so.numberOfDatastoresSpecified)
                _numberOfDatastoresField = so.numberOfDatastores;

            if(so.numberOfStorageProfilesSpecified)
                _numberOfStorageProfilesField = so.numberOfStorageProfiles;

            // Runs after the last field assignment, so it sees the complete new state.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves every field of this class null, so GetSchemaObject on such a record marks all the
        /// long, int and bool values of this class unspecified.
        /// </summary>
        public QueryResultOrgVdcRecord()
        {
        }

        public System.String Name {
            get { return _nameField; }
            set { _nameField = value; }
        }

        public System.Nullable<bool> IsEnabled {
            get { return _isEnabledField; }
            set { _isEnabledField = value; }
        }

        /// <summary>
        /// The setters write straight to their fields with no range check, so any long, including a
        /// negative one, is stored and later passed to GetSchemaObject.
        /// </summary>
        public System.Nullable<long> CpuAllocationMhz {
            get { return _cpuAllocationMhzField; }
            set { _cpuAllocationMhzField = value; }
        }

        public System.Nullable<long> CpuLimitMhz {
            get { return _cpuLimitMhzField; }
            set { _cpuLimitMhzField = value; }
        }

        public System.Nullable<long> CpuUsedMhz {
            get { return _cpuUsedMhzField; }
            set { _cpuUsedMhzField = value; }
        }

        public System.Nullable<long> MemoryAllocationMB {
            get { return _memoryAllocationMBField; }
            set { _memoryAllocationMBField = value; }
        }

        public System.Nullable<long> MemoryLimitMB {
            get { return _memoryLimitMBField; }
            set { _memoryLimitMBField = value; }
        }

        public System.Nullable<long> MemoryUsedMB {
            get { return _memoryUsedMBField; }
            set { _memoryUsedMBField = value; }
        }

        public System.Nullable<long> StorageAllocationMB {
            get { return _storageAllocationMBField; }
            set { _storageAllocationMBField = value; }
        }

        public System.Nullable<long> StorageLimitMB {
            get { return _storageLimitMBField; }
            set { _storageLimitMBField = value; }
        }

        public System.Nullable<long> StorageUsedMB {
            get { return _storageUsedMBField; }
            set { _storageUsedMBField = value; }
        }

        public System.String ProviderVdcName {
            get { return _providerVdcNameField; }
            set { _providerVdcNameField = value; }
        }

        public System.String ProviderVdc {
            get { return _providerVdcField; }
            set { _providerVdcField = value; }
        }

        public System.String OrgName {
            get { return _orgNameField; }
            set { _orgNameField = value; }
        }

        public System.Nullable<int> NumberOfVApps {
            get { return _numberOfVAppsField; }
            set { _numberOfVAppsField = value; }
        }

        public System.Nullable<int> NumberOfMedia {
            get { return _numberOfMediaField; }
            set { _numberOfMediaField = value; }
        }

        public System.Nullable<int> NumberOfDisks {
            get { return _numberOfDisksField; }
            set { _numberOfDisksField = value; }
        }

        public System.Nullable<int> NumberOfVAppTemplates {
            get { return _numberOfVAppTemplatesField; }
            set { _numberOfVAppTemplatesField = value; }
        }

        public System.Nullable<bool> IsSystemVdc {
            get { return _isSystemVdcField; }
            set { _isSystemVdcField = value; }
        }

        public System.Nullable<bool> IsBusy {
            get { return _isBusyField; }
            set { _isBusyField = value; }
        }

        public System.String Status {
            get { return _statusField; }
            set { _statusField = value; }
        }

        public System.Nullable<int> NumberOfDatastores {
            get { return _numberOfDatastoresField; }
            set { _numberOfDatastoresField = value; }
        }

        public System.Nullable<int> NumberOfStorageProfiles {
            get { return _numberOfStorageProfilesField; }
            set { _numberOfStorageProfilesField = value; }
        }

        /// <summary>
        /// Creates a new schema object on every call rather than reusing the one the record was
        /// populated from, so property edits made since population show up in the result.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultOrgVdcRecordType so = new QueryResultOrgVdcRecordType();

            // Each nullable maps to a value plus Specified pair. NumberOfVAppTemplates 3 gives
            // numberOfVAppTemplates 3 with the flag true; null sets only the flag to false and
            // leaves the value unassigned.
            if(this.NumberOfVAppTemplates != null)
            {
                so.numberOfVAppTemplates = this.NumberOfVAppTemplates.Value;
                so.numberOfVAppTemplatesSpecified = true;
            }
            else
            {
                so.numberOfVAppTemplatesSpecified = false;
            }
            if(this.MemoryLimitMB != null)
            {
                so.memoryLimitMB = this.MemoryLimitMB.Value;
                so.memoryLimitMBSpecified = true;
            }
            else
            {
                so.memoryLimitMBSpecified = false;
            }
            // The same pattern repeats for every long, int and bool property of this class, so a
            // round trip keeps the set of present values unchanged.
            if(this.IsBusy != null)
            {
                so.isBusy = this.IsBusy.Value;
                so.isBusySpecified = true;
            }
            else
            {
                so.isBusySpecified = false;
            }
            // Type comes from the base record rather than from a field of this class.
            so.type = this.Type;
            if(this.MemoryUsedMB != null)
            {
                so.memoryUsedMB = this.MemoryUsedMB.Value;
                so.memoryUsedMBSpecified = true;
            }
            else
            {
                so.memoryUsedMBSpecified = false;
            }
            if(this.StorageUsedMB != null)
            {
                so.storageUsedMB = this.StorageUsedMB.Value;
                so.storageUsedMBSpecified = true;
            }
            else
            {
                so.storageUsedMBSpecified = false;
            }
            if(this.NumberOfStorageProfiles != null)
            {
                so.numberOfStorageProfiles = this.NumberOfStorageProfiles.Value;
                so.numberOfStorageProfilesSpecified = true;
            }
            else
            {
                so.numberOfStorageProfilesSpecified = false;
            }
            // Id, and Href below, are likewise taken from the inherited members.
            so.id = this.Id;
            if(this.NumberOfDisks != null)
            {
                so.numberOfDisks = this.NumberOfDisks.Value;
                so.numberOfDisksSpecified = true;
            }
            else
            {
                so.numberOfDisksSpecified = false;
            }
            if(this.NumberOfMedia != null)
            {
                so.numberOfMedia = this.NumberOfMedia.Value;
                so.numberOfMediaSpecified = true;
            }
            else
            {
                so.numberOfMediaSpecified = false;
            }
            if(this.IsSystemVdc != null)
            {
                so.isSystemVdc = this.IsSystemVdc.Value;
                so.isSystemVdcSpecified = true;
            }
            else
            {
                so.isSystemVdcSpecified = false;
            }
            if(this.CpuUsedMhz != null)
            {
                so.cpuUsedMhz = this.CpuUsedMhz.Value;
                so.cpuUsedMhzSpecified = true;
            }
            else
            {
                so.cpuUsedMhzSpecified = false;
            }
            // Plain string members are assigned unconditionally, and null values pass through.
            so.name = this.Name;
            so.href = this.Href;
            if(this.MemoryAllocationMB != null)
            {
                so.memoryAllocationMB = this.MemoryAllocationMB.Value;
                so.memoryAllocationMBSpecified = true;
            }
            else
            {
                so.memoryAllocationMBSpecified = false;
            }
            if(this.StorageAllocationMB != null)
            {
                so.storageAllocationMB = this.StorageAllocationMB.Value;
                so.storageAllocationMBSpecified = true;
            }
            else
            {
                so.storageAllocationMBSpecified = false;
            }
            if(this.CpuAllocationMhz != null)
            {
                so.cpuAllocationMhz = this.CpuAllocationMhz.Value;
                so.cpuAllocationMhzSpecified = true;
            }
            else
            {
                so.cpuAllocationMhzSpecified = false;
            }
            // Status is copied back unchanged, exactly as population stored it.
            so.status = this.Status;
            if(this.NumberOfDatastores != null)
            {
                so.numberOfDatastores = this.NumberOfDatastores.Value;
                so.numberOfDatastoresSpecified = true;
            }
            else
            {
                so.numberOfDatastoresSpecified = false;
            }
            so.providerVdc = this.ProviderVdc;
            so.orgName = this.OrgName;
            if(this.IsEnabled != null)
            {
                so.isEnabled = this.IsEnabled.Value;
                so.isEnabledSpecified = true;
            }
            else
            {
                so.isEnabledSpecified = false;
            }
            // AnyAttr is assigned by reference from the base record, not rebuilt.
            so.AnyAttr = this.AnyAttr;
            if(this.StorageLimitMB != null)
            {
                so.storageLimitMB = this.StorageLimitMB.Value;
                so.storageLimitMBSpecified = true;
            }
            else
            {
                so.storageLimitMBSpecified = false;
            }
            so.providerVdcName = this.ProviderVdcName;
            if(this.CpuLimitMhz != null)
            {
                so.cpuLimitMhz = this.CpuLimitMhz.Value;
                so.cpuLimitMhzSpecified = true;
            }
            else
            {
                so.cpuLimitMhzSpecified = false;
            }
            if(this.NumberOfVApps != null)
            {
                so.numberOfVApps = this.NumberOfVApps.Value;
                so.numberOfVAppsSpecified = true;
            }
            else
            {
                so.numberOfVAppsSpecified = false;
            }
            // Links are converted one by one through each element's GetSchemaObject into a new
            // array of equal length. Every element must be non-null, and a null Link leaves
            // so.Link unassigned.
            if(this.Link != null)
            {
                so.Link = new LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {
                    so.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }
            // Metadata is converted through its own GetSchemaObject only when it is not null.
            if(this.Metadata != null)
            {
                so.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            return so;
        }
    }
    #pragma warning restore 108, 114
}
