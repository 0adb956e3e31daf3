/*
 * Groups two lists of NetworkServiceInsertion views, one for network services and one for edge
 * gateway services, mapped from and to a VendorServicesType. Both lists go through the same steps.
 * When populating, each schema entry is converted by SchemaConvertable.ConvertFromSchemaObject. In
 * GetSchemaObject, each view converts itself back. It derives from SchemaConvertable directly, so
 * no extension data or extra attributes are carried.
 */
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VendorServices : SchemaConvertable
    {
        #region Fields
        private NetworkServiceInsertion[] _networkServices;
        private NetworkServiceInsertion[] _edgeGatewayServices;
        #endregion Fields
        #region Constructors
        internal VendorServices(VendorServicesType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VendorServicesType schemaObject = (VendorServicesType)schemaObjectData;
            // Each list is handled on its own. A list missing from the response leaves its earlier
            // array untouched, while the other list may still be replaced.
            if (schemaObject.NetworkServices != null)
            {
                // Sized to the schema array: 4 network service entries give a 4-element array in
                // the same order.
                _networkServices = new NetworkServiceInsertion[schemaObject.NetworkServices.Length];
                for (int i = 0; i < schemaObject.NetworkServices.Length; i++)
                {
                    _networkServices[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkServiceInsertion>(
                        schemaObject.NetworkServices[i], client);

                }
            }
            if (schemaObject.EdgeGatewayServices != null)
            {
                _edgeGatewayServices = new NetworkServiceInsertion[schemaObject.EdgeGatewayServices.Length];
                for (int i = 0; i < schemaObject.EdgeGatewayServices.Length; i++)
                {
                    _edgeGatewayServices[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkServiceInsertion>(
                        schemaObject.EdgeGatewayServices[i], client);

                }
            }
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VendorServices()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public NetworkServiceInsertion[] NetworkServices
        {
            get
            {
                return _networkServices;
            }
            set
            {
                _networkServices = value;
            }
        }

        public NetworkServiceInsertion[] EdgeGatewayServices
        {
            get
            {
                return _edgeGatewayServices;
            }
            set
            {
                _edgeGatewayServices = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VendorServicesType schemaObject = new VendorServicesType();
            // A null list stays null in the schema object. Each element must be non-null, because
            // it converts itself.
            if (this.NetworkServices != null)
            {
                schemaObject.NetworkServices = new NetworkServiceInsertionType[this.NetworkServices.Length];
                for (int i = 0; i < this.NetworkServices.Length; i++)
                {
                    schemaObject.NetworkServices[i] = (NetworkServiceInsertionType)this.NetworkServices[i].GetSchemaObject();
                }
            }
            if (this.EdgeGatewayServices != null)
            {
                schemaObject.EdgeGatewayServices = new NetworkServiceInsertionType[this.EdgeGatewayServices.Length];
                for (int i = 0; i < this.EdgeGatewayServices.Length; i++)
                {
                    schemaObject.EdgeGatewayServices[i] = (NetworkServiceInsertionType)this.EdgeGatewayServices[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
        #endregion Methods
    }
}
