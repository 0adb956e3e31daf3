/*
 * Maps an AllocatedIpAddressType schema object to and from a view that holds an address string, an
 * allocation type and an optional deployed flag, on top of the inherited resource fields.
 * PopulateFromSchemaObject copies server data into private fields after the base mapping.
 * GetSchemaObject builds a fresh schema object from the public properties and uses
 * isDeployedSpecified to carry whether the nullable flag has a value.
 */
using EvteTo.VimAutomation.Cloud.Schema;

using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;
using Spring.Http;

namespace EvteTo.VimAutomation.Cloud.Views{
    public class AllocatedIpAddress : Resource
    {

    /// <summary>
    /// Null when no value has been supplied; only a specified isDeployed from the server, or the
    /// setter, fills it.
    /// </summary>
    private System.Nullable<bool> _isDeployed = default(System.Nullable<bool>);

    private string _allocationType = default(string);

    private string _ipAddress = default(string);

    internal AllocatedIpAddress(AllocatedIpAddressType schemaObject, CloudClient client) : base(schemaObject, client)
    {
        PopulateFromSchemaObject(schemaObject, client);
    }
    
    internal override void PopulateFromSchemaObject(System.Object schemaObjectData, CloudClient client)
    {
        base.PopulateFromSchemaObject(schemaObjectData, client);
        AllocatedIpAddressType o = (AllocatedIpAddressType) schemaObjectData;
                        // Only a specified isDeployed overwrites the field. When it is
                        // unspecified, the previous value is kept rather than reset to null, so
                        // repopulating an instance that already held true leaves it true.
                        if(o.isDeployedSpecified)
        {
        _isDeployed = new System.Nullable<bool>(o.isDeployed);
        }
                        // Both strings are copied as they are, so a missing value in the schema
                        // arrives here as null.
                        _allocationType = o.allocationType;
                            _ipAddress = o.IpAddress;
        
        AfterUpdateFromServer();
    }

    public AllocatedIpAddress(string href, CloudClient client) : base(href, client){}
    public AllocatedIpAddress() : base() {}

            /// <summary>
        /// Sets IsDeployed PropertyName
        /// </summary>
        public System.Nullable<bool> IsDeployed
        {
            get
            {
                return this._isDeployed;
            }
            set
            {
                this._isDeployed = value;
                
                
            }
        }

            /// <summary>
        /// Sets AllocationType PropertyName
        /// </summary>
        public string AllocationType
        {
            get
            {
                return this._allocationType;
            }
            set
            {
                this._allocationType = value;
                
                
            }
        }

            /// <summary>
        /// Sets IpAddress PropertyName
        /// </summary>
        public string IpAddress
        {
            get
            {
                return this._ipAddress;
            }
            set
            {
                this._ipAddress = value;
                
                
            }
        }


    internal override System.Object GetSchemaObject()
    {
        AllocatedIpAddressType obj = new AllocatedIpAddressType();
            
        obj.allocationType = this.AllocationType;

        obj.type = this.Type;

        // A null IsDeployed sends isDeployedSpecified false. For example, false sends
        // isDeployed=false with isDeployedSpecified=true, which differs from leaving the flag
        // unset.
        if(this.IsDeployed.HasValue)        {
        obj.isDeployed = this.IsDeployed.Value;
        obj.isDeployedSpecified = true;
        }
        else
        {
        obj.isDeployedSpecified = false;
        }
        
        obj.href = this.Href;

        obj.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Each extension and link is converted by its own GetSchemaObject. A null array leaves
            // the schema field null, while an empty one yields an empty array.
            if (this.VCloudExtension != null)
        {
            obj.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; ++i)
            {
                obj.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
        }

        if (this.Link != null)
        {
            obj.Link = new LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; ++i)
            {
                obj.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
            }
        }

        obj.IpAddress = this.IpAddress;

        return obj;
    }

    }
}
