/*
 * Holds one QueryResultOrgVdcNetworkRecordType as a class with nullable properties and converts it
 * in both directions. The internal constructor calls PopulateFromSchemaObject. That method runs
 * the base population and copies each string straight across. It copies linkType, isBusy, isShared
 * and isIpScopeInherited only when their Specified flag is set, then calls AfterUpdateFromServer.
 * GetSchemaObject goes the other way: it builds a new schema object from these properties and the
 * inherited Id, Href, Type, AnyAttr, Link and Metadata, and turns each null nullable into a false
 * Specified flag.
 */
using System;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    #pragma warning disable 108, 114
    public class QueryResultOrgVdcNetworkRecord : QueryResultRecord
    {
        private System.String _nameField;
        private System.String _defaultGatewayField;
        private System.String _netmaskField;
        private System.String _dns1Field;
        private System.String _dns2Field;
        private System.String _dnsSuffixField;
        /// <summary>
        /// Null means the schema object's linkTypeSpecified was false, while 0 is a real, specified
        /// value; the three bool fields below follow the same rule.
        /// </summary>
        private System.Nullable<int> _linkTypeField;
        private System.String _connectedToField;
        private System.String _vdcField;
        private System.Nullable<bool> _isBusyField;
        private System.Nullable<bool> _isSharedField;
        private System.String _vdcNameField;
        private System.Nullable<bool> _isIpScopeInheritedField;

        /// <summary>
        /// After base construction this fills every field of this class from schemaObject, so a
        /// record built this way starts out matching that object.
        /// </summary>
        internal QueryResultOrgVdcNetworkRecord(QueryResultOrgVdcNetworkRecordType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base population runs before any field of this class is touched, and
            // AfterUpdateFromServer runs only after both.
            base.PopulateFromSchemaObject(schemaObjectData, client);

            // The cast throws InvalidCastException if any other schema type is passed in.
            QueryResultOrgVdcNetworkRecordType so = (QueryResultOrgVdcNetworkRecordType)schemaObjectData;

            _nameField = so.name;

            _defaultGatewayField = so.defaultGateway;

            _netmaskField = so.netmask;

            _dns1Field = so.dns1;

            _dns2Field = so.dns2;

            _dnsSuffixField = so.dnsSuffix;

            // Example: linkTypeSpecified true with linkType 0 gives LinkType 0. A false flag
            // leaves the field untouched, so it is null on a new record but keeps its earlier
            // value if this method runs again on the same object.
            if(so.linkTypeSpecified)
                _linkTypeField = so.linkType;

            _connectedToField = so.connectedTo;

            _vdcField = so.vdc;

            if(so.isBusySpecified)
                _isBusyField = so.isBusy;

            if(so.isSharedSpecified)
                _isSharedField = so.isShared;

            _vdcNameField = so.vdcName;

            if(so.isIpScopeInheritedSpecified)
                _isIpScopeInheritedField = so.isIpScopeInherited;

            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves every field of this class null, so GetSchemaObject then writes null strings and
        /// false for each Specified flag of this class.
        /// </summary>
        public QueryResultOrgVdcNetworkRecord()
        {
        }

        public System.String Name {
            get { return _nameField; }
            set { _nameField = value; }
        }

        public System.String DefaultGateway {
            get { return _defaultGatewayField; }
            set { _defaultGatewayField = value; }
        }

        public System.String Netmask {
            get { return _netmaskField; }
            set { _netmaskField = value; }
        }

        public System.String Dns1 {
            get { return _dns1Field; }
            set { _dns1Field = value; }
        }

        public System.String Dns2 {
            get { return _dns2Field; }
            set { _dns2Field = value; }
        }

        public System.String DnsSuffix {
            get { return _dnsSuffixField; }
            set { _dnsSuffixField = value; }
        }

        public System.Nullable<int> LinkType {
            get { return _linkTypeField; }
            set { _linkTypeField = value; }
        }

        public System.String ConnectedTo {
            get { return _connectedToField; }
            set { _connectedToField = value; }
        }

        public System.String Vdc {
            get { return _vdcField; }
            set { _vdcField = value; }
        }

        public System.Nullable<bool> IsBusy {
            get { return _isBusyField; }
            set { _isBusyField = value; }
        }

        public System.Nullable<bool> IsShared {
            get { return _isSharedField; }
            set { _isSharedField = value; }
        }

        public System.String VdcName {
            get { return _vdcNameField; }
            set { _vdcNameField = value; }
        }

        public System.Nullable<bool> IsIpScopeInherited {
            get { return _isIpScopeInheritedField; }
            set { _isIpScopeInheritedField = value; }
        }

        /// <summary>
        /// Builds a fresh schema object from the current property values, so edits made through the
        /// setters appear in the result; the record itself is not changed.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultOrgVdcNetworkRecordType so = new QueryResultOrgVdcNetworkRecordType();

            so.vdcName = this.VdcName;
            // IsBusy true gives isBusy true with isBusySpecified true, while IsBusy null sets only
            // the flag to false and does not assign isBusy.
            if(this.IsBusy != null)
            {
                so.isBusy = this.IsBusy.Value;
                so.isBusySpecified = true;
            }
            else
            {
                so.isBusySpecified = false;
            }
            if(this.LinkType != null)
            {
                so.linkType = this.LinkType.Value;
                so.linkTypeSpecified = true;
            }
            else
            {
                so.linkTypeSpecified = false;
            }
            so.type = this.Type;
            so.dnsSuffix = this.DnsSuffix;
            if(this.IsIpScopeInherited != null)
            {
                so.isIpScopeInherited = this.IsIpScopeInherited.Value;
                so.isIpScopeInheritedSpecified = true;
            }
            else
            {
                so.isIpScopeInheritedSpecified = false;
            }
            so.AnyAttr = this.AnyAttr;
            so.netmask = this.Netmask;
            so.connectedTo = this.ConnectedTo;
            so.id = this.Id;
            so.dns1 = this.Dns1;
            so.vdc = this.Vdc;
            so.dns2 = this.Dns2;
            so.defaultGateway = this.DefaultGateway;
            so.name = this.Name;
            if(this.IsShared != null)
            {
                so.isShared = this.IsShared.Value;
                so.isSharedSpecified = true;
            }
            else
            {
                so.isSharedSpecified = false;
            }
            so.href = this.Href;
            // Each link is converted by its own GetSchemaObject into a new array of the same
            // length and order, so every element must be non-null; a null Link leaves so.Link
            // unassigned.
            if(this.Link != null)
            {
                so.Link = new LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {
                    so.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }
            // Metadata is converted the same way, and only when present.
            if(this.Metadata != null)
            {
                so.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            return so;
        }
    }
    #pragma warning restore 108, 114
}
