/*
 * Maps one virtual-machine row of a query result between its schema form, QueryResultVMRecordType,
 * and a view object with plain read-write properties. The internal constructor passes the schema
 * object to the base class and then to PopulateFromSchemaObject, which copies each value into a
 * private field. GetSchemaObject works the other way: it builds a fresh schema object from these
 * properties plus the base class's Type, Id, Href, AnyAttr, Link and Metadata. Optional numbers
 * and booleans travel as a value with a companion Specified flag in the schema form, and as a
 * Nullable here, where null stands for an absent value.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class QueryResultVMRecord : QueryResultRecord
    {

        #region Fields

        private string _name;
        private string _containerName;
        private string _container;
        private string _vdc;
        /// <summary>
        /// The nine Nullable fields stay null on a fresh record until a populate call finds the
        /// matching Specified flag set; the eight strings have no such flag.
        /// </summary>
        private Nullable<bool> _isVAppTemplate;
        private Nullable<bool> _isDeleted;
        private string _guestOs;
        private Nullable<int> _numberOfCpus;
        private Nullable<int> _memoryMB;
        private string _status;
        private Nullable<bool> _isBusy;
        private Nullable<bool> _isDeployed;
        private Nullable<bool> _isPublished;
        private string _catalogName;
        private Nullable<int> _hardwareVersion;
        private Nullable<bool> _isInMaintenanceMode;
        private string _storageProfileName;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Used when a schema object arrives through the client. The base class takes it first,
        /// then this class fills its own fields from it.
        /// </summary>
        internal QueryResultVMRecord(QueryResultVMRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Leaves every field null, for callers that set the properties themselves before calling
        /// GetSchemaObject.
        /// </summary>
        public QueryResultVMRecord()
            : base()
        {
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// The base call runs first so the shared members are in place before this class's own. A
        /// schemaObjectData of any type other than QueryResultVMRecordType makes the cast below
        /// throw InvalidCastException.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            var bound_object = (QueryResultVMRecordType)schemaObjectData;


            // Strings are assigned as they come, so a value missing from the schema object becomes
            // null here.
            _name = bound_object.name;
            _containerName = bound_object.containerName;
            _container = bound_object.container;
            _vdc = bound_object.vdc;
            // An optional value is read only when its Specified flag is set. When the flag is
            // false the field is not touched, so it keeps what it held before: null on a fresh
            // record, but the earlier value when an existing record is populated again.
            if(bound_object.isVAppTemplateSpecified){
            _isVAppTemplate = bound_object.isVAppTemplate;
            }
            if(bound_object.isDeletedSpecified){
            _isDeleted = bound_object.isDeleted;
            }
            _guestOs = bound_object.guestOs;
            if(bound_object.numberOfCpusSpecified){
            _numberOfCpus = bound_object.numberOfCpus;
            }
            if(bound_object.memoryMBSpecified){
            _memoryMB = bound_object.memoryMB;
            }
            _status = bound_object.status;
            if(bound_object.isBusySpecified){
            _isBusy = bound_object.isBusy;
            }
            if(bound_object.isDeployedSpecified){
            _isDeployed = bound_object.isDeployed;
            }
            if(bound_object.isPublishedSpecified){
            _isPublished = bound_object.isPublished;
            }
            _catalogName = bound_object.catalogName;
            if(bound_object.hardwareVersionSpecified){
            _hardwareVersion = bound_object.hardwareVersion;
            }
            if(bound_object.isInMaintenanceModeSpecified){
            _isInMaintenanceMode = bound_object.isInMaintenanceMode;
            }
            _storageProfileName = bound_object.storageProfileName;
            // Comes after every assignment, so it runs against the fully updated record.
            AfterUpdateFromServer();
        }

        #endregion Methods
        
        #region Properties

        public string Name { get { return _name; } set { _name = value; } }
        public string ContainerName { get { return _containerName; } set { _containerName = value; } }
        public string Container { get { return _container; } set { _container = value; } }
        public string Vdc { get { return _vdc; } set { _vdc = value; } }
        public Nullable<bool> IsVAppTemplate { get { return _isVAppTemplate; } set { _isVAppTemplate = value; } }
        public Nullable<bool> IsDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public string GuestOs { get { return _guestOs; } set { _guestOs = value; } }
        public Nullable<int> NumberOfCpus { get { return _numberOfCpus; } set { _numberOfCpus = value; } }
        public Nullable<int> MemoryMB { get { return _memoryMB; } set { _memoryMB = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public Nullable<bool> IsBusy { get { return _isBusy; } set { _isBusy = value; } }
        public Nullable<bool> IsDeployed { get { return _isDeployed; } set { _isDeployed = value; } }
        public Nullable<bool> IsPublished { get { return _isPublished; } set { _isPublished = value; } }
        public string CatalogName { get { return _catalogName; } set { _catalogName = value; } }
        public Nullable<int> HardwareVersion { get { return _hardwareVersion; } set { _hardwareVersion = value; } }
        public Nullable<bool> IsInMaintenanceMode { get { return _isInMaintenanceMode; } set { _isInMaintenanceMode = value; } }
        public string StorageProfileName { get { return _storageProfileName; } set { _storageProfileName = value; } }

        #endregion Properties
        /// <summary>
        /// Builds a new QueryResultVMRecordType from the current property values without assigning
        /// to them. Each block writes its own schema member, so the order of the blocks has no
        /// effect on the result.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultVMRecordType schemaObject = new QueryResultVMRecordType();
            int index;


            // A value sets both the field and its Specified flag, while null sets only the flag to
            // false and leaves the value field unassigned. For example, IsInMaintenanceMode = true
            // gives isInMaintenanceMode true and isInMaintenanceModeSpecified true. The explicit
            // cast would throw on null, which the check prevents.
            if (IsInMaintenanceMode != null)
            {
                schemaObject.isInMaintenanceMode = (System.Boolean)(IsInMaintenanceMode);
                schemaObject.isInMaintenanceModeSpecified = true;
            }
            else
            {
                schemaObject.isInMaintenanceModeSpecified = false;
            }

            schemaObject.status = ((System.String)Status);


            if (IsPublished != null)
            {
                schemaObject.isPublished = (System.Boolean)(IsPublished);
                schemaObject.isPublishedSpecified = true;
            }
            else
            {
                schemaObject.isPublishedSpecified = false;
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

            if (IsVAppTemplate != null)
            {
                schemaObject.isVAppTemplate = (System.Boolean)(IsVAppTemplate);
                schemaObject.isVAppTemplateSpecified = true;
            }
            else
            {
                schemaObject.isVAppTemplateSpecified = false;
            }

            // Type, Id, Href and AnyAttr are base-class properties, so the output carries them
            // alongside this class's members.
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

            schemaObject.storageProfileName = ((System.String)StorageProfileName);


            if (IsDeployed != null)
            {
                schemaObject.isDeployed = (System.Boolean)(IsDeployed);
                schemaObject.isDeployedSpecified = true;
            }
            else
            {
                schemaObject.isDeployedSpecified = false;
            }

            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])AnyAttr);

            schemaObject.id = ((System.String)Id);
            schemaObject.vdc = ((System.String)Vdc);
            schemaObject.catalogName = ((System.String)CatalogName);
            schemaObject.container = ((System.String)Container);

            schemaObject.name = ((System.String)Name);
            schemaObject.containerName = ((System.String)ContainerName);


            // Example: MemoryMB = 2048 yields memoryMB 2048 and memoryMBSpecified true. A fresh
            // record read with memoryMBSpecified false keeps MemoryMB null and so writes the flag
            // back as false, which keeps the value absent across a round trip.
            if (MemoryMB != null)
            {
                schemaObject.memoryMB = (System.Int32)(MemoryMB);
                schemaObject.memoryMBSpecified = true;
            }
            else
            {
                schemaObject.memoryMBSpecified = false;
            }

            schemaObject.guestOs = ((System.String)GuestOs);


            if (NumberOfCpus != null)
            {
                schemaObject.numberOfCpus = (System.Int32)(NumberOfCpus);
                schemaObject.numberOfCpusSpecified = true;
            }
            else
            {
                schemaObject.numberOfCpusSpecified = false;
            }


            schemaObject.href = ((System.String)Href);


            if (HardwareVersion != null)
            {
                schemaObject.hardwareVersion = (System.Int32)(HardwareVersion);
                schemaObject.hardwareVersionSpecified = true;
            }
            else
            {
                schemaObject.hardwareVersionSpecified = false;
            }

            // Each link is converted by its own GetSchemaObject into a new array of the same
            // length, so an empty Link array yields an empty array. A null Link leaves the
            // output's Link unassigned.
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (index = 0; index < this.Link.Length; index++)
                {
                    schemaObject.Link[index] = (LinkType)this.Link[index].GetSchemaObject();
                }
            }
            if (this.Metadata != null)
            {
                schemaObject.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }
            return schemaObject;
        }
    }
}
