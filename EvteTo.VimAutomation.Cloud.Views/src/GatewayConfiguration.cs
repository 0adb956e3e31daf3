/*
 * Maps a gateway's configuration between the GatewayConfigurationType schema object and a client
 * object: three optional flags, a backing config string, the gateway interfaces and the edge
 * gateway service settings. Gateway converts its schema Configuration into this class when it
 * populates. It calls GetSchemaObject on it when building its own schema object, so edits made
 * here are sent along by Gateway.UpdateServerData_Task. The two mapping methods mirror each other:
 * nested objects pass through the converter on the way in and through their own GetSchemaObject on
 * the way out.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System.Linq;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class GatewayConfiguration : VCloudExtensible
    {
        /// <summary>
        /// The nullable flags use null to mean the schema did not mark them as specified.
        /// </summary>
        private bool? _backwardCompatibilityMode;
        private string _gatewayBackingConfig;
        private GatewayInterfaces _gatewayInterfaces;
        /// <summary>
        /// Holds the same GatewayFeatures type that Gateway.ConfigureServices_Task accepts; here it
        /// is only read and written as part of the configuration.
        /// </summary>
        private GatewayFeatures _edgeGatewayServiceConfiguration;
        private bool? _haEnabled;
        private bool? _useDefaultRouteForDnsRelay;

        /// <summary>
        /// For internal purposes only. Used only for schema object creation
        /// </summary>
        /// <param name="schemaObject"></param>
        /// <param name="client"></param>
        internal GatewayConfiguration(EvteTo.VimAutomation.Cloud.Schema.GatewayConfigurationType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            // Fills the fields right after the base constructor has run with the same schema
            // object and client.
            PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// Populates the client facing object from a schema object. Used by the
        /// <see cref="SchemaConvertable"/> classs.
        /// </summary>
        /// <param name="schemaObjectData">The schema object from which the properties should be mapped.</param>
        /// <param name="client">CloudClient instance - used for calling REST API methods.</param>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            // The base mapping runs first; the cast below throws InvalidCastException for anything
            // but a GatewayConfigurationType.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject = (EvteTo.VimAutomation.Cloud.Schema.GatewayConfigurationType)schemaObjectData;
            
            // Each flag is copied only when its Specified flag is true; otherwise the field keeps
            // what it held, which is null on a new object.
            if (schemaObject.BackwardCompatibilityModeSpecified)
            {
                _backwardCompatibilityMode = schemaObject.BackwardCompatibilityMode;
            }
            _gatewayBackingConfig = schemaObject.GatewayBackingConfig;
            // Both nested objects go through the converter, which builds the client types from the
            // schema's interfaces and service configuration.
            _gatewayInterfaces = SchemaConvertable.ConvertFromSchemaObject<GatewayInterfaces>(schemaObject.GatewayInterfaces, client);
            _edgeGatewayServiceConfiguration = SchemaConvertable.ConvertFromSchemaObject<GatewayFeatures>(schemaObject.EdgeGatewayServiceConfiguration, client);
            if (schemaObject.HaEnabledSpecified)
            {
                _haEnabled = schemaObject.HaEnabled;
            }
            if (schemaObject.UseDefaultRouteForDnsRelaySpecified)
            {
                _useDefaultRouteForDnsRelay = schemaObject.UseDefaultRouteForDnsRelay;
            }
            // Called last, once every field reflects the schema object.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves all fields null, so GetSchemaObject writes every Specified flag as false and no
        /// nested objects.
        /// </summary>
        public GatewayConfiguration() : base()
        {
        }
        
        public bool? BackwardCompatibilityMode
        {
            get
            {
                return this._backwardCompatibilityMode;
            }
            set
            {
                this._backwardCompatibilityMode = value;
            }
        }
        
        /// <remarks/>
        public string GatewayBackingConfig
        {
            get
            {
                return this._gatewayBackingConfig;
            }
            set
            {
                this._gatewayBackingConfig = value;
            }
        }
        
        /// <remarks/>
        public GatewayInterfaces GatewayInterfaces
        {
            get
            {
                return this._gatewayInterfaces;
            }
            set
            {
                this._gatewayInterfaces = value;
            }
        }
        
        /// <remarks/>
        public GatewayFeatures EdgeGatewayServiceConfiguration
        {
            get
            {
                return this._edgeGatewayServiceConfiguration;
            }
            set
            {
                this._edgeGatewayServiceConfiguration = value;
            }
        }
        
        public bool? HaEnabled
        {
            get
            {
                return this._haEnabled;
            }
            set
            {
                this._haEnabled = value;
            }
        }
        
        public bool? UseDefaultRouteForDnsRelay
        {
            get
            {
                return this._useDefaultRouteForDnsRelay;
            }
            set
            {
                this._useDefaultRouteForDnsRelay = value;
            }
        }
        
        /// <summary>
        /// Returns a schema object representing the current state of the client facing object. Used when
        /// sending an Xml request to the cloud server. 
        /// </summary>
        /// <returns>The created instance of the schema object</returns>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.GatewayConfigurationType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.GatewayConfigurationType();
            
            schemaObject.AnyAttr = this.AnyAttr;

            // Each extension is converted through its own GetSchemaObject, so every element must
            // be non-null; a null array leaves the schema's VCloudExtension unset.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            // Each flag is written as a value plus its Specified flag, so the server can tell an
            // unset flag from a false one.
            if (BackwardCompatibilityMode != null)
            {
                schemaObject.BackwardCompatibilityMode = BackwardCompatibilityMode.Value;
                schemaObject.BackwardCompatibilityModeSpecified = true;
            }
            else
            {
                schemaObject.BackwardCompatibilityModeSpecified = false;
            }
            schemaObject.GatewayBackingConfig = this.GatewayBackingConfig;
            // Nested objects are converted only when present, which avoids calling GetSchemaObject
            // on null and leaves the schema member unset.
            if (this.GatewayInterfaces != null)
            {
                schemaObject.GatewayInterfaces = (EvteTo.VimAutomation.Cloud.Schema.GatewayInterfacesType)this.GatewayInterfaces.GetSchemaObject();
            }
            if (this.EdgeGatewayServiceConfiguration != null)
            {
                schemaObject.EdgeGatewayServiceConfiguration = (EvteTo.VimAutomation.Cloud.Schema.GatewayFeaturesType)this.EdgeGatewayServiceConfiguration.GetSchemaObject();
            }
            // HaEnabled = false, for example, writes false with HaEnabledSpecified true, while
            // null writes only HaEnabledSpecified false.
            if (HaEnabled != null)
            {
                schemaObject.HaEnabled = HaEnabled.Value;
                schemaObject.HaEnabledSpecified = true;
            }
            else
            {
                schemaObject.HaEnabledSpecified = false;
            }
            // The DNS relay flag follows the same pattern.
            if (UseDefaultRouteForDnsRelay != null)
            {
                schemaObject.UseDefaultRouteForDnsRelay = UseDefaultRouteForDnsRelay.Value;
                schemaObject.UseDefaultRouteForDnsRelaySpecified = true;
            }
            else
            {
                schemaObject.UseDefaultRouteForDnsRelaySpecified = false;
            }
            return schemaObject;
        }
    }
}
