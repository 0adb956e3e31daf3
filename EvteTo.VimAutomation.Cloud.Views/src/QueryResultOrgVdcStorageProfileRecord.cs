/*
 * Holds one QueryResultOrgVdcStorageProfileRecordType as a class with nullable properties and
 * converts it in both directions. The internal constructor calls PopulateFromSchemaObject. That
 * method runs the base population and copies name, vdc and vdcName directly. It copies the bool
 * and int values only when their Specified flags are true, then calls AfterUpdateFromServer.
 * GetSchemaObject builds a fresh schema object from the properties and the inherited Id, Href,
 * Type, AnyAttr, Link and Metadata, and turns each null nullable into a false Specified flag.
 */
using System;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    #pragma warning disable 108, 114
    public class QueryResultOrgVdcStorageProfileRecord : QueryResultRecord
    {
        private System.String _nameField;
        private System.Nullable<bool> _isEnabledField;
        private System.Nullable<bool> _isDefaultStorageProfileField;
        /// <summary>
        /// The storage figures here are int, unlike the long figures in QueryResultOrgVdcRecord, so
        /// their range is that of an int.
        /// </summary>
        private System.Nullable<int> _storageUsedMBField;
        private System.Nullable<int> _storageLimitMBField;
        private System.Nullable<int> _numberOfConditionsField;
        private System.String _vdcField;
        private System.String _vdcNameField;
        private System.Nullable<bool> _isVdcBusyField;

        /// <summary>
        /// Fills every field of this class from schemaObject after base construction.
        /// </summary>
        internal QueryResultOrgVdcStorageProfileRecord(QueryResultOrgVdcStorageProfileRecordType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base population runs first; AfterUpdateFromServer is called only after this
            // class's own fields are assigned.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // Passing any other schema type makes this cast throw InvalidCastException.
            QueryResultOrgVdcStorageProfileRecordType so = (QueryResultOrgVdcStorageProfileRecordType)schemaObjectData;

            _nameField = so.name;

            if(so.isEnabledSpecified)
                _isEnabledField = so.isEnabled;

            if(so.isDefaultStorageProfileSpecified)
                _isDefaultStorageProfileField = so.isDefaultStorageProfile;

            // Example: storageUsedMBSpecified true with storageUsedMB 0 gives StorageUsedMB 0,
            // while a false flag leaves the field unchanged, null on a new record.
            if(so.storageUsedMBSpecified)
                _storageUsedMBField = so.storageUsedMB;

            if(so.storageLimitMBSpecified)
                _storageLimitMBField = so.storageLimitMB;

            if(so.numberOfConditionsSpecified)
                _numberOfConditionsField = so.numberOfConditions;

            _vdcField = so.vdc;

            _vdcNameField = so.vdcName;

            // isVdcBusy is read under its own flag, separately from isEnabled, so either can be
            // present without the other.
            if(so.isVdcBusySpecified)
                _isVdcBusyField = so.isVdcBusy;

            // Runs last, so it sees all the fields just assigned.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Every field of this class starts null, so GetSchemaObject marks all its bool and int
        /// values unspecified.
        /// </summary>
        public QueryResultOrgVdcStorageProfileRecord()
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

        public System.Nullable<bool> IsDefaultStorageProfile {
            get { return _isDefaultStorageProfileField; }
            set { _isDefaultStorageProfileField = value; }
        }

        public System.Nullable<int> StorageUsedMB {
            get { return _storageUsedMBField; }
            set { _storageUsedMBField = value; }
        }

        public System.Nullable<int> StorageLimitMB {
            get { return _storageLimitMBField; }
            set { _storageLimitMBField = value; }
        }

        public System.Nullable<int> NumberOfConditions {
            get { return _numberOfConditionsField; }
            set { _numberOfConditionsField = value; }
        }

        public System.String Vdc {
            get { return _vdcField; }
            set { _vdcField = value; }
        }

        public System.String VdcName {
            get { return _vdcNameField; }
            set { _vdcNameField = value; }
        }

        public System.Nullable<bool> IsVdcBusy {
            get { return _isVdcBusyField; }
            set { _isVdcBusyField = value; }
        }

        /// <summary>
        /// Creates a new schema object from the current properties, so setter changes appear in the
        /// result and the record itself is left unchanged.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultOrgVdcStorageProfileRecordType so = new QueryResultOrgVdcStorageProfileRecordType();

            // NumberOfConditions 2 gives numberOfConditions 2 with the flag true; null sets only
            // the flag to false, and each nullable below follows the same pattern.
            if(this.NumberOfConditions != null)
            {
                so.numberOfConditions = this.NumberOfConditions.Value;
                so.numberOfConditionsSpecified = true;
            }
            else
            {
                so.numberOfConditionsSpecified = false;
            }
            so.vdcName = this.VdcName;
            // Type and AnyAttr, like Id and Href further down, come from the base record.
            so.type = this.Type;
            so.AnyAttr = this.AnyAttr;
            if(this.IsEnabled != null)
            {
                so.isEnabled = this.IsEnabled.Value;
                so.isEnabledSpecified = true;
            }
            else
            {
                so.isEnabledSpecified = false;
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
            so.id = this.Id;
            if(this.IsDefaultStorageProfile != null)
            {
                so.isDefaultStorageProfile = this.IsDefaultStorageProfile.Value;
                so.isDefaultStorageProfileSpecified = true;
            }
            else
            {
                so.isDefaultStorageProfileSpecified = false;
            }
            so.vdc = this.Vdc;
            if(this.IsVdcBusy != null)
            {
                so.isVdcBusy = this.IsVdcBusy.Value;
                so.isVdcBusySpecified = true;
            }
            else
            {
                so.isVdcBusySpecified = false;
            }
            so.name = this.Name;
            if(this.StorageLimitMB != null)
            {
                so.storageLimitMB = this.StorageLimitMB.Value;
                so.storageLimitMBSpecified = true;
            }
            else
            {
                so.storageLimitMBSpecified = false;
            }
            so.href = this.Href;
            // Each link is converted by its own GetSchemaObject into a new array of the same
            // order, so every element must be non-null; a null Link leaves so.Link unassigned.
            if(this.Link != null)
            {
                so.Link = new LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {
                    so.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }
            // Metadata is converted only when present, and otherwise left unassigned.
            if(this.Metadata != null)
            {
                so.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            return so;
        }
    }
    #pragma warning restore 108, 114
}
