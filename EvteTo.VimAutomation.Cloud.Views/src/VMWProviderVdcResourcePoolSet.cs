using System;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VMWProviderVdcResourcePoolSetType.
    /// </summary>
    public class VMWProviderVdcResourcePoolSet : Resource
    {
        private VMWProviderVdcResourcePool[] _vMWProviderVdcResourcePool;

        /// <summary>
        /// Used when converting a server response; the base constructor stores the shared fields
        /// and this call fills in the pool array.
        /// </summary>
        internal VMWProviderVdcResourcePoolSet(VMWProviderVdcResourcePoolSetType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Runs both at construction and on every reload; the base part must come first so that the
        /// shared fields are set before this type's own data.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VMWProviderVdcResourcePoolSetType objectData = (VMWProviderVdcResourcePoolSetType)schemaObjectData;

            // When the response has no pools the old array is cleared, so a reload that returns
            // none leaves no pools.
            if (objectData.VMWProviderVdcResourcePool != null)
            {
                // A new array is allocated on each reload, so callers holding the old array do not
                // see it change.
                this._vMWProviderVdcResourcePool = new VMWProviderVdcResourcePool[objectData.VMWProviderVdcResourcePool.Length];
                for (int i = 0; i < objectData.VMWProviderVdcResourcePool.Length; i++)
                {
                    this._vMWProviderVdcResourcePool[i] = SchemaConvertable.ConvertFromSchemaObject<VMWProviderVdcResourcePool>(objectData.VMWProviderVdcResourcePool[i], client);
                }
            }
            else
            {
                this._vMWProviderVdcResourcePool = null;
            }

            // Called last so that any hook sees the fully populated object.
            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// This constructor creates an instance of VMWProviderVdcResourcePoolSet type, populated from a resource that can be accessed by an URL.
        /// </summary>
        /// <param name="href">Url of the resource from which this instance needs to be populated</param>
        /// <param name="client">CloudClient instance to use to interact with href</param>
        public VMWProviderVdcResourcePoolSet(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VMWProviderVdcResourcePoolSet type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VMWProviderVdcResourcePoolSet()
        {
        }

        /// <summary>
        /// Gets or Sets VMWProviderVdcResourcePool objects
        /// </summary>
        public VMWProviderVdcResourcePool[] VMWProviderVdcResourcePool
        {
            get
            {
                return this._vMWProviderVdcResourcePool;
            }

            set
            {
                this._vMWProviderVdcResourcePool = value;
            }
        }

        /// <summary>
        /// Builds a new wire object from the current property values; an array left null is left
        /// out of the output rather than sent as empty.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VMWProviderVdcResourcePoolSetType schemaObject = new VMWProviderVdcResourcePoolSetType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    // Each element is converted by its own GetSchemaObject and cast back to the
                    // wire type, so a null element in the array would throw here.
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }

            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }

            if (this.VMWProviderVdcResourcePool != null)
            {
                schemaObject.VMWProviderVdcResourcePool = new VMWProviderVdcResourcePoolType[this.VMWProviderVdcResourcePool.Length];
                for (int i = 0; i < this.VMWProviderVdcResourcePool.Length; i++)
                {
                    schemaObject.VMWProviderVdcResourcePool[i] = (VMWProviderVdcResourcePoolType)this.VMWProviderVdcResourcePool[i].GetSchemaObject();
                }
            }

            return schemaObject;
        }

        /// <summary>
        /// Updates View objec with the data from corresponding data type object in server
        /// </summary>
        public override void UpdateViewData()
        {
            VMWProviderVdcResourcePoolSetType schemaObjectData;
            // Any failure in the GET is wrapped through ExceptionUtil so callers get the client's
            // exception type instead of the raw REST error.
            try
            {
                schemaObjectData = Client.RestClient.GetForObject<VMWProviderVdcResourcePoolSetType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            // Refreshes this same instance in place rather than returning a new one.
            PopulateFromSchemaObject(schemaObjectData, Client);
        }
    }
}
