/*
 * Converts one user row of a query result between its serializable schema form and a view object
 * with nullable, strongly typed properties. The internal constructor hands the schema object to
 * the base constructor and then to PopulateFromSchemaObject, which fills the inherited fields
 * before the user fields. GetSchemaObject goes the other way and builds a fresh schema object from
 * the current property values. Each optional number or flag travels as a value plus a matching
 * "Specified" flag, and the view represents that pair as a nullable property.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a User Query Result Record.
    /// </summary>
    public class QueryResultUserRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        private string   _name;
        public  string    Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string   _fullName;
        public  string    FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        /// <summary>
        /// Stays null unless the schema record set isEnabledSpecified, so null means the record
        /// carried no value rather than false.
        /// </summary>
        private bool?    _isEnabled;
        public  bool?     IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Count and quota are separate nullable fields; nothing here checks that the count stays
        /// within the quota.
        /// </summary>
        private int?     _numberOfDeployedVMs;
        public  int?      NumberOfDeployedVMs
        {
            get { return _numberOfDeployedVMs; }
            set { _numberOfDeployedVMs = value; }
        }

        private int?     _deployedVMQuota;
        public  int?      DeployedVMQuota
        {
            get { return _deployedVMQuota; }
            set { _deployedVMQuota = value; }
        }

        private int?     _numberOfStoredVMs;
        public  int?      NumberOfStoredVMs
        {
            get { return _numberOfStoredVMs; }
            set { _numberOfStoredVMs = value; }
        }

        private int?     _storedVMQuota;
        public  int?      StoredVMQuota
        {
            get { return _storedVMQuota; }
            set { _storedVMQuota = value; }
        }

        private bool?    _isLdapUser;
        public  bool?     IsLdapUser
        {
            get { return _isLdapUser; }
            set { _isLdapUser = value; }
        }

        private string   _identityProviderType;
        public  string    IdentityProviderType
        {
            get { return _identityProviderType; }
            set { _identityProviderType = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Create a new Query Result User Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultUserRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultUserRecord"/>.</param>
        internal QueryResultUserRecord(Schema.QueryResultUserRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The override runs the base population first and then the user fields, so every
            // inherited and user property is set before the constructor returns.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result User Record object.
        /// </summary>
        public QueryResultUserRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultUserRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultUserRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // A schema object of any other type makes this cast throw InvalidCastException, after
            // the base population has already run.
            Schema.QueryResultUserRecordType schemaData = (Schema.QueryResultUserRecordType)schemaObjectData;

            this._name = schemaData.name;
            this._fullName = schemaData.fullName;
            // When a Specified flag is false the field is left as it was, not reset to null;
            // refreshing an object that held 3 deployed VMs from a record without
            // numberOfDeployedVMs keeps 3.
            if (schemaData.isEnabledSpecified) this._isEnabled = schemaData.isEnabled;
            if (schemaData.numberOfDeployedVMsSpecified) this._numberOfDeployedVMs = schemaData.numberOfDeployedVMs;
            if (schemaData.deployedVMQuotaSpecified) this._deployedVMQuota = schemaData.deployedVMQuota;
            if (schemaData.numberOfStoredVMsSpecified) this._numberOfStoredVMs = schemaData.numberOfStoredVMs;
            if (schemaData.storedVMQuotaSpecified) this._storedVMQuota = schemaData.storedVMQuota;
            if (schemaData.isLdapUserSpecified) this._isLdapUser = schemaData.isLdapUser;
            // Strings are copied as they are, so a missing value becomes null and overwrites any
            // earlier value.
            this._identityProviderType = schemaData.identityProviderType;

            // Called last so that it runs only after every field from the schema record has been
            // assigned.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            // A new schema object is built on each call, so changing it does not change this view.
            Schema.QueryResultUserRecordType schemaObject = new Schema.QueryResultUserRecordType();

            int tempIndex;

            // A null property sets the Specified flag to false and leaves the value at its
            // default, so the pair still shows that no value was set.
            if (this.IsLdapUser.HasValue) { schemaObject.isLdapUser = this.IsLdapUser.Value; schemaObject.isLdapUserSpecified = true; }
            else schemaObject.isLdapUserSpecified = false;
            if (this.NumberOfDeployedVMs.HasValue) { schemaObject.numberOfDeployedVMs = this.NumberOfDeployedVMs.Value; schemaObject.numberOfDeployedVMsSpecified = true; }
            else schemaObject.numberOfDeployedVMsSpecified = false;
            if (this.DeployedVMQuota.HasValue) { schemaObject.deployedVMQuota = this.DeployedVMQuota.Value; schemaObject.deployedVMQuotaSpecified = true; }
            else schemaObject.deployedVMQuotaSpecified = false;
            schemaObject.type = this.Type ;
            // A null AnyAttr passes through the cast as null.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;
            if (this.IsEnabled.HasValue) { schemaObject.isEnabled = this.IsEnabled.Value; schemaObject.isEnabledSpecified = true; }
            else schemaObject.isEnabledSpecified = false;
            // The assignments do not depend on one another, so their order has no effect on the
            // result.
            schemaObject.id = this.Id ;
            if (this.StoredVMQuota.HasValue) { schemaObject.storedVMQuota = this.StoredVMQuota.Value; schemaObject.storedVMQuotaSpecified = true; }
            else schemaObject.storedVMQuotaSpecified = false;
            schemaObject.identityProviderType = this.IdentityProviderType ;
            if (this.NumberOfStoredVMs.HasValue) { schemaObject.numberOfStoredVMs = this.NumberOfStoredVMs.Value; schemaObject.numberOfStoredVMsSpecified = true; }
            else schemaObject.numberOfStoredVMsSpecified = false;
            schemaObject.name = this.Name ;
            schemaObject.fullName = this.FullName ;
            schemaObject.href = this.Href ;

            // When Link is null the schema Link stays unset; otherwise each element converts
            // itself, so 2 links give an array of length 2.
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (tempIndex = 0; tempIndex < this.Link.Length; tempIndex++)
                { schemaObject.Link[tempIndex] = (Schema.LinkType)this.Link[tempIndex].GetSchemaObject(); }
            }
            // Metadata is converted by its own GetSchemaObject only when present.
            if (this.Metadata != null)
            { schemaObject.Metadata = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)this.Metadata.GetSchemaObject(); }

            // Returned as object to match the base signature; callers cast it back to
            // QueryResultUserRecordType.
            return schemaObject ;
        }




        #endregion

    }
}
