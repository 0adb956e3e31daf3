using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// This class represents a vApp Network Query Result Record.
    /// </summary>
    public class QueryResultVAppNetworkRecord : QueryResultRecord
    {
        #region Strongly-typed convenience properties.

        private string   _name;
        public  string    Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string   _ipScopeId;
        public  string    IpScopeId
        {
            get { return _ipScopeId; }
            set { _ipScopeId = value; }
        }

        private bool?    _isIpScopeInherited;
        public  bool?     IsIpScopeInherited
        {
            get { return _isIpScopeInherited; }
            set { _isIpScopeInherited = value; }
        }

        private string   _gateway;
        public  string    Gateway
        {
            get { return _gateway; }
            set { _gateway = value; }
        }

        private string   _netmask;
        public  string    Netmask
        {
            get { return _netmask; }
            set { _netmask = value; }
        }

        private string   _dns1;
        public  string    Dns1
        {
            get { return _dns1; }
            set { _dns1 = value; }
        }

        private string   _dns2;
        public  string    Dns2
        {
            get { return _dns2; }
            set { _dns2 = value; }
        }

        private string   _dnsSuffix;
        public  string    DnsSuffix
        {
            get { return _dnsSuffix; }
            set { _dnsSuffix = value; }
        }

        private string   _vApp;
        public  string    VApp
        {
            get { return _vApp; }
            set { _vApp = value; }
        }

        private string   _vAppName;
        public  string    VAppName
        {
            get { return _vAppName; }
            set { _vAppName = value; }
        }

        private bool?    _isBusy;
        public  bool?     IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Create a new Query Result vApp Network Record object and initialise it from the serializable schema object.
        /// </summary>
        /// <param name="schemaObject">Serializable schema object to use to initialise this <see cref="QueryResultVAppNetworkRecord"/>.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultVAppNetworkRecord"/>.</param>
        internal QueryResultVAppNetworkRecord(Schema.QueryResultVAppNetworkRecordType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base constructor runs first, then these fields are filled.
            this.PopulateFromSchemaObject(schemaObject, client);
        }


        /// <summary>
        /// Create a new, empty Query Result vApp Network Record object.
        /// </summary>
        public QueryResultVAppNetworkRecord()
        {
        }


        /// <summary>
        /// Initialise the <see cref="QueryResultVAppNetworkRecord"/> object properties from the serializable schema object.
        /// </summary>
        /// <param name="schemaObjectData">Instance of the serializable schema object containing the data to transfer to this object instance.</param>
        /// <param name="client">CloudClient to use for operations on this <see cref="QueryResultVAppNetworkRecord"/>.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // Populate our base object first.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException for any other schema type.
            Schema.QueryResultVAppNetworkRecordType schemaData = (Schema.QueryResultVAppNetworkRecordType)schemaObjectData;

            this._name = schemaData.name;
            this._ipScopeId = schemaData.ipScopeId;
            // Only the two bool fields carry Specified flags; strings are copied as they are, null
            // included.
            if (schemaData.isIpScopeInheritedSpecified) this._isIpScopeInherited = schemaData.isIpScopeInherited;
            this._gateway = schemaData.gateway;
            this._netmask = schemaData.netmask;
            this._dns1 = schemaData.dns1;
            this._dns2 = schemaData.dns2;
            this._dnsSuffix = schemaData.dnsSuffix;
            this._vApp = schemaData.vApp;
            this._vAppName = schemaData.vAppName;
            // A missing busy flag stays null rather than reading as false.
            if (schemaData.isBusySpecified) this._isBusy = schemaData.isBusy;

            // Called once every field is filled in.
            this.AfterUpdateFromServer();
        }


        /// <summary>
        /// Get the serializable schema object corresponding to this instance of the class.
        /// </summary>
        /// <returns>The serializable schema object corresponding to this API object.</returns>
        internal override object GetSchemaObject()
        {
            Schema.QueryResultVAppNetworkRecordType schemaObject = new Schema.QueryResultVAppNetworkRecordType();

            int tempIndex;

            schemaObject.dns1 = this.Dns1 ;
            schemaObject.id = this.Id ;
            schemaObject.dns2 = this.Dns2 ;
            schemaObject.gateway = this.Gateway ;
            schemaObject.vApp = this.VApp ;
            schemaObject.name = this.Name ;
            // A null IsBusy sets isBusySpecified to false so the field is left out rather than
            // sent as false.
            if (this.IsBusy.HasValue) { schemaObject.isBusy = this.IsBusy.Value; schemaObject.isBusySpecified = true; }
            else schemaObject.isBusySpecified = false;
            schemaObject.vAppName = this.VAppName ;
            schemaObject.dnsSuffix = this.DnsSuffix ;
            schemaObject.type = this.Type ;
            // Null sets the Specified flag to false, keeping an unknown inheritance state apart
            // from false.
            if (this.IsIpScopeInherited.HasValue) { schemaObject.isIpScopeInherited = this.IsIpScopeInherited.Value; schemaObject.isIpScopeInheritedSpecified = true; }
            else schemaObject.isIpScopeInheritedSpecified = false;
            schemaObject.ipScopeId = this.IpScopeId ;
            schemaObject.href = this.Href ;
            schemaObject.netmask = this.Netmask ;
            // The cast throws if AnyAttr is not an XmlAttribute array.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr ;

            // Links are converted entry by entry; a null Link leaves the schema field unset.
            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (tempIndex = 0; tempIndex < this.Link.Length; tempIndex++)
                { schemaObject.Link[tempIndex] = (Schema.LinkType)this.Link[tempIndex].GetSchemaObject(); }
            }
            // Metadata is sent only when present.
            if (this.Metadata != null)
            { schemaObject.Metadata = (EvteTo.VimAutomation.Cloud.Schema.MetadataType)this.Metadata.GetSchemaObject(); }

            return schemaObject ;
        }




        #endregion

    }
}
