/*
 * Maps one firewall rule between its FirewallRuleType schema object and a client object whose
 * properties can be read and edited. PopulateFromSchemaObject copies each schema field into a
 * private field. It turns values guarded by a Specified flag into nullable ones, and splits the
 * schema's untyped Item and Item1 into either an IP string or a VmSelection. GetSchemaObject
 * reverses the mapping into a new schema object. FirewallService reads and writes its rule arrays
 * through these same two methods, so a rule read from the server can be changed through its
 * setters and sent back.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System.Linq;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class FirewallRule : VCloudExtensible
    {
        private string _id;
        /// <summary>
        /// The nullable fields use null for a value the schema object did not mark as specified;
        /// GetSchemaObject turns null back into a false Specified flag.
        /// </summary>
        private bool? _isEnabled;
        private bool? _matchOnTranslate;
        private string _description;
        private string _policy;
        private FirewallRuleTypeProtocols _protocols;
        private string _icmpSubType;
        private int? _port;
        private string _destinationPortRange;
        /// <summary>
        /// The destination is held as either an IP string or a VM selection, because the schema
        /// carries both through the single untyped Item; on output the IP wins if both are set.
        /// </summary>
        private string _destinationIp;
        private VmSelection _destinationVm;
        private int? _sourcePort;
        private string _sourcePortRange;
        /// <summary>
        /// The source uses the same IP-or-VM split as the destination, carried by the schema's
        /// Item1.
        /// </summary>
        private string _sourceIp;
        private VmSelection _sourceVm;
        private string _direction;
        private bool? _enableLogging;

        /// <summary>
        /// For internal purposes only. Used only for schema object creation
        /// </summary>
        /// <param name="schemaObject"></param>
        /// <param name="client"></param>
        internal FirewallRule(EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType schemaObject, CloudClient client) : base(schemaObject, client)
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
            // The base mapping runs first on the same object, then this class maps its own fields.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // Throws InvalidCastException for any other schema type, so callers must pass a
            // FirewallRuleType.
            var schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType)schemaObjectData;
            
            _id = schemaObject.Id;
            // Each nullable field is copied only when its Specified flag is true; when the flag is
            // false the field keeps what it already held, which is null on a newly constructed
            // object.
            if (schemaObject.IsEnabledSpecified)
            {
                _isEnabled = schemaObject.IsEnabled;
            }
            if (schemaObject.MatchOnTranslateSpecified)
            {
                _matchOnTranslate = schemaObject.MatchOnTranslate;
            }
            _description = schemaObject.Description;
            _policy = schemaObject.Policy;
            // Protocols is a nested schema object, so it goes through the converter rather than
            // plain assignment.
            _protocols = SchemaConvertable.ConvertFromSchemaObject<FirewallRuleTypeProtocols>(schemaObject.Protocols, client);
            _icmpSubType = schemaObject.IcmpSubType;
            if (schemaObject.PortSpecified)
            {
                _port = schemaObject.Port;
            }
            _destinationPortRange = schemaObject.DestinationPortRange;
            // Item holds either a string, read as the destination IP, or a VmSelectionType,
            // converted to a VmSelection; each branch clears the other field, so at most one
            // destination is held. If Item is neither type, both fields keep their earlier values.
            if (schemaObject.Item is string)
            {
                _destinationIp = (string)schemaObject.Item;
                _destinationVm = null;
            }
            else if (schemaObject.Item is EvteTo.VimAutomation.Cloud.Schema.VmSelectionType)
            {
                _destinationVm = SchemaConvertable.ConvertFromSchemaObject<VmSelection>(schemaObject.Item, client);
                _destinationIp = null;
            }
            if (schemaObject.SourcePortSpecified)
            {
                _sourcePort = schemaObject.SourcePort;
            }
            _sourcePortRange = schemaObject.SourcePortRange;
            // Item1 is read by type in the same way for the source, but each branch sets only its
            // own field and leaves the other one as it was.
            if (schemaObject.Item1 is string)
            {
                _sourceIp = (string)schemaObject.Item1;
            }
            else if (schemaObject.Item1 is EvteTo.VimAutomation.Cloud.Schema.VmSelectionType)
            {
                _sourceVm = SchemaConvertable.ConvertFromSchemaObject<VmSelection>(schemaObject.Item1, client);
            }
            _direction = schemaObject.Direction;
            if (schemaObject.EnableLoggingSpecified)
            {
                _enableLogging = schemaObject.EnableLogging;
            }
            // Called last, once every field reflects the schema object.
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves every field null, for building a new rule on the client; GetSchemaObject then
        /// writes every Specified flag as false and sets neither Item nor Item1.
        /// </summary>
        public FirewallRule() : base()
        {
        }

        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public bool? IsEnabled
        {
            get
            {
                return this._isEnabled;
            }
            set
            {
                this._isEnabled = value;
            }
        }

        public bool? MatchOnTranslate
        {
            get
            {
                return this._matchOnTranslate;
            }
            set
            {
                this._matchOnTranslate = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        /// <remarks/>
        public string Policy
        {
            get
            {
                return this._policy;
            }
            set
            {
                this._policy = value;
            }
        }
        
        /// <remarks/>
        public FirewallRuleTypeProtocols Protocols
        {
            get
            {
                return this._protocols;
            }
            set
            {
                this._protocols = value;
            }
        }
        
        /// <remarks/>
        public string IcmpSubType
        {
            get
            {
                return this._icmpSubType;
            }
            set
            {
                this._icmpSubType = value;
            }
        }

        public int? Port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
            }
        }
        
        /// <remarks/>
        public string DestinationPortRange
        {
            get
            {
                return this._destinationPortRange;
            }
            set
            {
                this._destinationPortRange = value;
            }
        }
        
        /// <remarks/>
        public string DestinationIp
        {
            get
            {
                return this._destinationIp;
            }
            set
            {
                this._destinationIp = value;
            }
        }
        
        /// <remarks/>
        public VmSelection DestinationVm
        {
            get
            {
                return this._destinationVm;
            }
            set
            {
                this._destinationVm = value;
            }
        }

        public int? SourcePort
        {
            get
            {
                return this._sourcePort;
            }
            set
            {
                this._sourcePort = value;
            }
        }
        
        /// <remarks/>
        public string SourcePortRange
        {
            get
            {
                return this._sourcePortRange;
            }
            set
            {
                this._sourcePortRange = value;
            }
        }
        
        public string SourceIp
        {
            get
            {
                return this._sourceIp;
            }
            set
            {
                this._sourceIp = value;
            }
        }
        
        /// <remarks/>
        public VmSelection SourceVm
        {
            get
            {
                return this._sourceVm;
            }
            set
            {
                this._sourceVm = value;
            }
        }
        
        /// <remarks/>
        public string Direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                this._direction = value;
            }
        }

        public bool? EnableLogging
        {
            get
            {
                return this._enableLogging;
            }
            set
            {
                this._enableLogging = value;
            }
        }

        /// <summary>
        /// Returns a schema object representing the current state of the client facing object. Used when
        /// sending an Xml request to the cloud server. 
        /// </summary>
        /// <returns>The created instance of the schema object</returns>
        internal override object GetSchemaObject()
        {
            // A new schema object is built on every call rather than reused.
            EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType();
            
            schemaObject.AnyAttr = this.AnyAttr;

            // Each extension is converted through its own GetSchemaObject, so every element of the
            // array must be non-null or the loop throws NullReferenceException; a null array
            // leaves the schema's VCloudExtension unset.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            schemaObject.Id = this.Id;
            // Each nullable value is written as a value plus a Specified flag; the flag, not the
            // value, says whether the field is present. For example, IsEnabled = true writes true
            // with the flag set, while null writes only a false flag.
            if (IsEnabled != null)
            {
                schemaObject.IsEnabled = IsEnabled.Value;
                schemaObject.IsEnabledSpecified = true;
            }
            else
            {
                schemaObject.IsEnabledSpecified = false;
            }
            if (MatchOnTranslate != null)
            {
                schemaObject.MatchOnTranslate = MatchOnTranslate.Value;
                schemaObject.MatchOnTranslateSpecified = true;
            }
            else
            {
                schemaObject.MatchOnTranslateSpecified = false;
            }
            schemaObject.Description = this.Description;
            schemaObject.Policy = this.Policy;
            // A null Protocols leaves the schema's Protocols unset instead of calling
            // GetSchemaObject on null.
            if (this.Protocols != null)
            {
                schemaObject.Protocols = (EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols)this.Protocols.GetSchemaObject();
            }
            schemaObject.IcmpSubType = this.IcmpSubType;
            // A Port of 443, for example, is written as Port = 443 with PortSpecified true; a null
            // Port writes PortSpecified false and leaves Port at its default.
            if (Port != null)
            {
                schemaObject.Port = Port.Value;
                schemaObject.PortSpecified = true;
            }
            else
            {
                schemaObject.PortSpecified = false;
            }
            schemaObject.DestinationPortRange = this.DestinationPortRange;
            // Only one destination goes into Item: the IP string when it is non-null, else the VM
            // selection, else nothing. A rule holding both writes only the IP.
            if (this._destinationIp != null)
            {
                schemaObject.Item = this._destinationIp;
            }
            else if (this._destinationVm != null)
            {
                schemaObject.Item = (EvteTo.VimAutomation.Cloud.Schema.VmSelectionType)this._destinationVm.GetSchemaObject();
            }
            if (SourcePort != null)
            {
                schemaObject.SourcePort = SourcePort.Value;
                schemaObject.SourcePortSpecified = true;
            }
            else
            {
                schemaObject.SourcePortSpecified = false;
            }
            schemaObject.SourcePortRange = this.SourcePortRange;
            // The source uses the same order for Item1: the IP first, then the VM selection.
            if (this._sourceIp != null)
            {
                schemaObject.Item1 = this._sourceIp;
            }
            else if (this._sourceVm != null)
            {
                schemaObject.Item1 = (EvteTo.VimAutomation.Cloud.Schema.VmSelectionType)this._sourceVm.GetSchemaObject();
            }
            schemaObject.Direction = this.Direction;
            // Logging follows the same value-plus-flag pattern as the other nullable fields.
            if (EnableLogging != null)
            {
                schemaObject.EnableLogging = EnableLogging.Value;
                schemaObject.EnableLoggingSpecified = true;
            }
            else
            {
                schemaObject.EnableLoggingSpecified = false;
            }
            return schemaObject;
        }
    }
}
