/*
 * Maps an AllocatedIpAddressesType schema object, which carries a list of allocated addresses, to
 * and from a view holding an array of AllocatedIpAddress views. Reading converts each schema
 * element one by one through SchemaConvertable, and writing asks each element view for its own
 * schema object. UpdateViewData re-fetches the list with a GET on the href and runs the same
 * reading path.
 */
using EvteTo.VimAutomation.Cloud.Schema;

using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client.Support;
using Spring.Http;

namespace EvteTo.VimAutomation.Cloud.Views{
    public class AllocatedIpAddresses : Resource
    {

    /// <summary>
    /// Element order matches the schema array it was built from.
    /// </summary>
    private AllocatedIpAddress[] _ipAddress = default(AllocatedIpAddress[]);

    internal AllocatedIpAddresses(AllocatedIpAddressesType schemaObject, CloudClient client) : base(schemaObject, client)
    {
        PopulateFromSchemaObject(schemaObject, client);
    }
    
    internal override void PopulateFromSchemaObject(System.Object schemaObjectData, CloudClient client)
    {
        base.PopulateFromSchemaObject(schemaObjectData, client);
        AllocatedIpAddressesType o = (AllocatedIpAddressesType) schemaObjectData;
                        // A null address array leaves the previous array in place. Otherwise a new
                        // array of the same length replaces it; for example, three schema entries
                        // give three views at the same indexes.
                        if (o.IpAddress != null) 
                {
            _ipAddress = new AllocatedIpAddress[o.IpAddress.Length];
            for (int i = 0; i < o.IpAddress.Length; i++) 
                    {
                _ipAddress[i] = SchemaConvertable.ConvertFromSchemaObject<AllocatedIpAddress>(o.IpAddress[i], client);
                        }
        }
                
        AfterUpdateFromServer();
    }

    public AllocatedIpAddresses(string href, CloudClient client) : base(href, client){}
    public AllocatedIpAddresses() : base() {}

            /// <summary>
        /// Sets IpAddress PropertyName
        /// </summary>
        public AllocatedIpAddress[] IpAddress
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
        AllocatedIpAddressesType obj = new AllocatedIpAddressesType();
            
        obj.type = this.Type;

        obj.href = this.Href;

        obj.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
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

        // The array is rebuilt element by element, so the schema object holds fresh conversions
        // rather than the view instances. A null IpAddress leaves the schema field null.
        if (this.IpAddress != null)
        {
            obj.IpAddress = new AllocatedIpAddressType[this.IpAddress.Length];
            for (int i = 0; i < this.IpAddress.Length; ++i)
            {
                obj.IpAddress[i] = (AllocatedIpAddressType)this.IpAddress[i].GetSchemaObject();
            }
        }
        return obj;
    }

    public override void UpdateViewData()
    {        
             AllocatedIpAddressesType o;
             
             try{
               // Server errors are converted by ExceptionUtil before they reach the caller, and on
               // success the fetched list replaces the current one through
               // PopulateFromSchemaObject.
               o = Client.RestClient.GetForObject<AllocatedIpAddressesType>(GetHref());
             } catch (System.Exception ex) {
                throw ExceptionUtil.ConvertException(ex, Client);
             }
             
             PopulateFromSchemaObject(o, Client);
    }

    }
}
