/*
 * Converts one provider VDC row of a query result between its schema form,
 * QueryResultVMWProviderVdcRecordType, and a view object with read-write properties.
 * PopulateFromSchemaObject fills the private fields after the base class has taken the shared
 * members, then calls AfterUpdateFromServer. GetSchemaObject reverses the mapping into a newly
 * built schema object and adds Type, Id, Href, AnyAttr, Link and Metadata from the base class. Of
 * the eighteen fields, Name and Status are strings passed as they are. The other sixteen are
 * optional numbers or flags held as Nullable and carried in the schema form together with a
 * Specified flag.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class QueryResultVMWProviderVdcRecord : QueryResultRecord
    {

        #region Fields

        private string _name;
        private Nullable<bool> _isEnabled;
        private Nullable<bool> _isDeleted;
        /// <summary>
        /// The rating is an int, while the CPU, memory and storage used, limit and allocation
        /// figures below are long. Each field matches the width of the schema member it is copied
        /// from and cast back to.
        /// </summary>
        private Nullable<int> _vcpuRatingMhz;
        /// <summary>
        /// A long keeps figures beyond the int limit of 2,147,483,647 intact; for example,
        /// 5,000,000,000 survives both directions unchanged.
        /// </summary>
        private Nullable<long> _cpuUsedMhz;
        private Nullable<long> _cpuLimitMhz;
        private Nullable<long> _cpuAllocationMhz;
        private Nullable<long> _memoryUsedMB;
        private Nullable<long> _memoryLimitMB;
        private Nullable<long> _memoryAllocationMB;
        private Nullable<long> _storageUsedMB;
        private Nullable<long> _storageLimitMB;
        private Nullable<long> _storageAllocationMB;
        /// <summary>
        /// The three counts are int, like their schema members.
        /// </summary>
        private Nullable<int> _numberOfDatastores;
        private Nullable<int> _numberOfVdcs;
        private Nullable<bool> _isBusy;
        private string _status;
        private Nullable<int> _numberOfStorageProfiles;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Runs when the client hands over a schema object. The base constructor receives it first,
        /// then this class's own fields are filled from it.
        /// </summary>
        internal QueryResultVMWProviderVdcRecord(QueryResultVMWProviderVdcRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Every field starts null, so GetSchemaObject on an untouched record marks all sixteen
        /// optional values as absent.
        /// </summary>
        public QueryResultVMWProviderVdcRecord()
            : base()
        {
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// The shared members must be in place before this class's own, hence the base call first.
        /// An argument of another type fails at the cast with InvalidCastException.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            var bound_object = (QueryResultVMWProviderVdcRecordType)schemaObjectData;


            // Name and Status are the only members read unconditionally, and a missing string
            // arrives as null.
            _name = bound_object.name;
            // Each guarded read copies a value only when the schema object flags it as present. An
            // unflagged value leaves the field as it was, so populating an existing record again
            // can keep a figure from the previous read.
            if(bound_object.isEnabledSpecified){
            _isEnabled = bound_object.isEnabled;
            }
            if(bound_object.isDeletedSpecified){
            _isDeleted = bound_object.isDeleted;
            }
            if(bound_object.vcpuRatingMhzSpecified){
            _vcpuRatingMhz = bound_object.vcpuRatingMhz;
            }
            // Example: cpuUsedMhz 12000 with cpuUsedMhzSpecified true sets CpuUsedMhz to 12000. If
            // the flag is false, CpuUsedMhz stays null on a fresh record even if the value field
            // holds something.
            if(bound_object.cpuUsedMhzSpecified){
            _cpuUsedMhz = bound_object.cpuUsedMhz;
            }
            if(bound_object.cpuLimitMhzSpecified){
            _cpuLimitMhz = bound_object.cpuLimitMhz;
            }
            if(bound_object.cpuAllocationMhzSpecified){
            _cpuAllocationMhz = bound_object.cpuAllocationMhz;
            }
            if(bound_object.memoryUsedMBSpecified){
            _memoryUsedMB = bound_object.memoryUsedMB;
            }
            if(bound_object.memoryLimitMBSpecified){
            _memoryLimitMB = bound_object.memoryLimitMB;
            }
            if(bound_object.memoryAllocationMBSpecified){
            _memoryAllocationMB = bound_object.memoryAllocationMB;
            }
            if(bound_object.storageUsedMBSpecified){
            _storageUsedMB = bound_object.storageUsedMB;
            }
            if(bound_object.storageLimitMBSpecified){
            _storageLimitMB = bound_object.storageLimitMB;
            }
            if(bound_object.storageAllocationMBSpecified){
            _storageAllocationMB = bound_object.storageAllocationMB;
            }
            if(bound_object.numberOfDatastoresSpecified){
            _numberOfDatastores = bound_object.numberOfDatastores;
            }
            if(bound_object.numberOfVdcsSpecified){
            _numberOfVdcs = bound_object.numberOfVdcs;
            }
            if(bound_object.isBusySpecified){
            _isBusy = bound_object.isBusy;
            }
            _status = bound_object.status;
            if(bound_object.numberOfStorageProfilesSpecified){
            _numberOfStorageProfiles = bound_object.numberOfStorageProfiles;
            }
            // Called only once every field has its new value.
            AfterUpdateFromServer();
        }

        #endregion Methods
        
        #region Properties

        public string Name { get { return _name; } set { _name = value; } }
        public Nullable<bool> IsEnabled { get { return _isEnabled; } set { _isEnabled = value; } }
        public Nullable<bool> IsDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public Nullable<int> VcpuRatingMhz { get { return _vcpuRatingMhz; } set { _vcpuRatingMhz = value; } }
        public Nullable<long> CpuUsedMhz { get { return _cpuUsedMhz; } set { _cpuUsedMhz = value; } }
        public Nullable<long> CpuLimitMhz { get { return _cpuLimitMhz; } set { _cpuLimitMhz = value; } }
        public Nullable<long> CpuAllocationMhz { get { return _cpuAllocationMhz; } set { _cpuAllocationMhz = value; } }
        public Nullable<long> MemoryUsedMB { get { return _memoryUsedMB; } set { _memoryUsedMB = value; } }
        public Nullable<long> MemoryLimitMB { get { return _memoryLimitMB; } set { _memoryLimitMB = value; } }
        public Nullable<long> MemoryAllocationMB { get { return _memoryAllocationMB; } set { _memoryAllocationMB = value; } }
        public Nullable<long> StorageUsedMB { get { return _storageUsedMB; } set { _storageUsedMB = value; } }
        public Nullable<long> StorageLimitMB { get { return _storageLimitMB; } set { _storageLimitMB = value; } }
        public Nullable<long> StorageAllocationMB { get { return _storageAllocationMB; } set { _storageAllocationMB = value; } }
        public Nullable<int> NumberOfDatastores { get { return _numberOfDatastores; } set { _numberOfDatastores = value; } }
        public Nullable<int> NumberOfVdcs { get { return _numberOfVdcs; } set { _numberOfVdcs = value; } }
        public Nullable<bool> IsBusy { get { return _isBusy; } set { _isBusy = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public Nullable<int> NumberOfStorageProfiles { get { return _numberOfStorageProfiles; } set { _numberOfStorageProfiles = value; } }

        #endregion Properties
        /// <summary>
        /// Produces a new QueryResultVMWProviderVdcRecordType from the properties. The blocks are
        /// independent, each writing its own member, so their order does not change the output.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultVMWProviderVdcRecordType schemaObject = new QueryResultVMWProviderVdcRecordType();
            // Shared by the Link loop near the end; nothing else uses it.
            int index;

            // A value sets the field and flips its Specified flag to true, while null only sets
            // the flag to false. The null check is required because the explicit cast throws on an
            // empty Nullable.
            if (CpuAllocationMhz != null)
            {
                // The cast unwraps the Nullable without any change of width, since both sides are
                // 64-bit.
                schemaObject.cpuAllocationMhz = (System.Int64)(CpuAllocationMhz);
                schemaObject.cpuAllocationMhzSpecified = true;
            }
            else
            {
                schemaObject.cpuAllocationMhzSpecified = false;
            }

            // Strings, like the AnyAttr array below, are assigned by reference, so the output
            // shares these instances with this record.
            schemaObject.status = ((System.String)Status);


            if (MemoryLimitMB != null)
            {
                schemaObject.memoryLimitMB = (System.Int64)(MemoryLimitMB);
                schemaObject.memoryLimitMBSpecified = true;
            }
            else
            {
                schemaObject.memoryLimitMBSpecified = false;
            }


            if (NumberOfDatastores != null)
            {
                schemaObject.numberOfDatastores = (System.Int32)(NumberOfDatastores);
                schemaObject.numberOfDatastoresSpecified = true;
            }
            else
            {
                schemaObject.numberOfDatastoresSpecified = false;
            }


            if (IsBusy != null)
            {
                schemaObject.isBusy = (System.Boolean)(IsBusy);
                schemaObject.isBusySpecified = true;
            }
            else
            {
                schemaObject.isBusySpecified = false;
            }

            // Type comes from the base class, as do Id, Href and AnyAttr further down.
            schemaObject.type = ((System.String)Type);


            if (IsDeleted != null)
            {
                schemaObject.isDeleted = (System.Boolean)(IsDeleted);
                schemaObject.isDeletedSpecified = true;
            }
            else
            {
                schemaObject.isDeletedSpecified = false;
            }


            if (StorageUsedMB != null)
            {
                schemaObject.storageUsedMB = (System.Int64)(StorageUsedMB);
                schemaObject.storageUsedMBSpecified = true;
            }
            else
            {
                schemaObject.storageUsedMBSpecified = false;
            }


            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])AnyAttr);



            if (IsEnabled != null)
            {
                schemaObject.isEnabled = (System.Boolean)(IsEnabled);
                schemaObject.isEnabledSpecified = true;
            }
            else
            {
                schemaObject.isEnabledSpecified = false;
            }


            if (MemoryUsedMB != null)
            {
                schemaObject.memoryUsedMB = (System.Int64)(MemoryUsedMB);
                schemaObject.memoryUsedMBSpecified = true;
            }
            else
            {
                schemaObject.memoryUsedMBSpecified = false;
            }


            if (NumberOfStorageProfiles != null)
            {
                schemaObject.numberOfStorageProfiles = (System.Int32)(NumberOfStorageProfiles);
                schemaObject.numberOfStorageProfilesSpecified = true;
            }
            else
            {
                schemaObject.numberOfStorageProfilesSpecified = false;
            }

            schemaObject.id = ((System.String)Id);


            // Example: StorageLimitMB = 0 is still a value, so storageLimitMB becomes 0 and
            // storageLimitMBSpecified becomes true; only null marks the limit as absent.
            if (StorageLimitMB != null)
            {
                schemaObject.storageLimitMB = (System.Int64)(StorageLimitMB);
                schemaObject.storageLimitMBSpecified = true;
            }
            else
            {
                schemaObject.storageLimitMBSpecified = false;
            }

            schemaObject.name = ((System.String)Name);


            if (CpuUsedMhz != null)
            {
                schemaObject.cpuUsedMhz = (System.Int64)(CpuUsedMhz);
                schemaObject.cpuUsedMhzSpecified = true;
            }
            else
            {
                schemaObject.cpuUsedMhzSpecified = false;
            }


            // Unlike the CPU figures, the rating is written through a 32-bit cast to match its int
            // field.
            if (VcpuRatingMhz != null)
            {
                schemaObject.vcpuRatingMhz = (System.Int32)(VcpuRatingMhz);
                schemaObject.vcpuRatingMhzSpecified = true;
            }
            else
            {
                schemaObject.vcpuRatingMhzSpecified = false;
            }


            if (NumberOfVdcs != null)
            {
                schemaObject.numberOfVdcs = (System.Int32)(NumberOfVdcs);
                schemaObject.numberOfVdcsSpecified = true;
            }
            else
            {
                schemaObject.numberOfVdcsSpecified = false;
            }


            schemaObject.href = ((System.String)Href);


            if (CpuLimitMhz != null)
            {
                schemaObject.cpuLimitMhz = (System.Int64)(CpuLimitMhz);
                schemaObject.cpuLimitMhzSpecified = true;
            }
            else
            {
                schemaObject.cpuLimitMhzSpecified = false;
            }


            if (StorageAllocationMB != null)
            {
                schemaObject.storageAllocationMB = (System.Int64)(StorageAllocationMB);
                schemaObject.storageAllocationMBSpecified = true;
            }
            else
            {
                schemaObject.storageAllocationMBSpecified = false;
            }


            if (MemoryAllocationMB != null)
            {
                schemaObject.memoryAllocationMB = (System.Int64)(MemoryAllocationMB);
                schemaObject.memoryAllocationMBSpecified = true;
            }
            else
            {
                schemaObject.memoryAllocationMBSpecified = false;
            }

            // Links are rebuilt element by element through each link's own GetSchemaObject into a
            // new array of equal length. A null Link leaves the output member unassigned.
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (index = 0; index < this.Link.Length; index++)
                {
                    schemaObject.Link[index] = (LinkType)this.Link[index].GetSchemaObject();
                }
            }
            // Metadata is converted only when present; otherwise the output member is left
            // unassigned.
            if (this.Metadata != null)
            {
                schemaObject.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }
            return schemaObject;
        }
    }
}
