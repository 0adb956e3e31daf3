/*
 * Maps a firewall service, its default action, its log flag and its list of rules, between the
 * FirewallServiceType schema object and a client object. PopulateFromSchemaObject converts each
 * schema rule into a FirewallRule through the converter. GetSchemaObject calls each rule's own
 * GetSchemaObject to rebuild the schema array in the same order. The FirewallRule mapping
 * therefore runs nested inside this one in both directions.
 */
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System.Linq;
using System.Xml.Serialization;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class FirewallService : NetworkService
    {
        private string _defaultAction;
        /// <summary>
        /// Null means the schema did not mark the log flag as specified.
        /// </summary>
        private bool? _logDefaultAction;
        /// <summary>
        /// Kept in the same order as the schema array it was built from, and written back in that
        /// order.
        /// </summary>
        private FirewallRule[] _firewallRule;

        /// <summary>
        /// For internal purposes only. Used only for schema object creation
        /// </summary>
        /// <param name="schemaObject"></param>
        /// <param name="client"></param>
        internal FirewallService(EvteTo.VimAutomation.Cloud.Schema.FirewallServiceType schemaObject, CloudClient client) : base(schemaObject, client)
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
            // The base mapping runs first on the same object; the cast below throws
            // InvalidCastException for anything but a FirewallServiceType.
            base.PopulateFromSchemaObject(schemaObjectData, client);
            var schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FirewallServiceType)schemaObjectData;
            
            _defaultAction = schemaObject.DefaultAction;
            // Copied only when flagged as specified; otherwise the field keeps its previous value.
            if (schemaObject.LogDefaultActionSpecified)
            {
                _logDefaultAction = schemaObject.LogDefaultAction;
            }
            // A null schema array leaves the field as it was, and an empty one yields an empty
            // array. For three schema rules, a three-element array is filled at indexes 0 to 2 in
            // schema order.
            if (schemaObject.FirewallRule != null)
            {
                _firewallRule = new FirewallRule[schemaObject.FirewallRule.Length];
                for(int i = 0; i < schemaObject.FirewallRule.Length; i++)
                {
                    _firewallRule[i] = SchemaConvertable.ConvertFromSchemaObject<FirewallRule>(schemaObject.FirewallRule[i], client);
                }
            }
            AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves all fields null, so GetSchemaObject writes false flags and no rule array.
        /// </summary>
        public FirewallService() : base()
        {
        }

        public string DefaultAction
        {
            get
            {
                return this._defaultAction;
            }
            set
            {
                this._defaultAction = value;
            }
        }
        
        public bool? LogDefaultAction
        {
            get
            {
                return this._logDefaultAction;
            }
            set
            {
                this._logDefaultAction = value;
            }
        }
        
        /// <remarks/>
        public FirewallRule[] FirewallRule
        {
            get
            {
                return this._firewallRule;
            }
            set
            {
                this._firewallRule = value;
            }
        }
        
        /// <summary>
        /// Returns a schema object representing the current state of the client facing object. Used when
        /// sending an Xml request to the cloud server. 
        /// </summary>
        /// <returns>The created instance of the schema object</returns>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.FirewallServiceType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.FirewallServiceType();
            
            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            
            // IsEnabled is inherited rather than declared here, and is written with its Specified
            // flag the same way as LogDefaultAction below.
            if (IsEnabled != null)
            {
                schemaObject.IsEnabled = IsEnabled.Value;
                schemaObject.IsEnabledSpecified = true;
            }
            else
            {
                schemaObject.IsEnabledSpecified = false;
            }
            schemaObject.DefaultAction = this.DefaultAction;
            if (LogDefaultAction != null)
            {
                schemaObject.LogDefaultAction = LogDefaultAction.Value;
                schemaObject.LogDefaultActionSpecified = true;
            }
            else
            {
                schemaObject.LogDefaultActionSpecified = false;
            }
            // The rule array is rebuilt element by element, so every element must be non-null or
            // the call on it throws NullReferenceException. A null array leaves the schema's
            // FirewallRule unset, while an empty one produces an empty schema array.
            if (this.FirewallRule != null)
            {
                schemaObject.FirewallRule = new EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType[this.FirewallRule.Length];
                for (int i = 0; i < this.FirewallRule.Length; i++)
                {
                    schemaObject.FirewallRule[i] = (EvteTo.VimAutomation.Cloud.Schema.FirewallRuleType)this.FirewallRule[i].GetSchemaObject();
                }
            }
            return schemaObject;
        }
    }
}
