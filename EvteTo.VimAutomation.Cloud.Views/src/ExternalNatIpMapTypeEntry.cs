/*
 * Maps one pair of NAT addresses, a source and a destination IP string, between this view and the
 * schema ExternalNatIpMapTypeEntry; both directions copy the two strings without checks.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class ExternalNatIpMapTypeEntry : SchemaConvertable
   {
        private string _sourceNatIp;
        private string _destinationNatIp;
        
        internal ExternalNatIpMapTypeEntry(EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry
    schemaObject, CloudClient client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry schemaObject = (EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry)schemaObjectData;
            // Both strings are copied directly, so null or empty values pass through unchanged.
            _sourceNatIp = schemaObject.sourceNatIp;
            _destinationNatIp = schemaObject.destinationNatIp;
            this.AfterUpdateFromServer();
        }
        
        public ExternalNatIpMapTypeEntry() : 
            base()
        {
        }
        
        public string SourceNatIp
        {
            get
            {
                return this._sourceNatIp;
            }
            set
            {
                this._sourceNatIp = value;
            }
        }
        
        public string DestinationNatIp
        {
            get
            {
                return this._destinationNatIp;
            }
            set
            {
                this._destinationNatIp = value;
            }
        }

    /// <summary>
    /// Returns a new schema entry with only the two addresses set; this class holds no extension or
    /// link data to carry over.
    /// </summary>
    internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry schemaObject = new EvteTo.VimAutomation.Cloud.Schema.ExternalNatIpMapTypeEntry();
            schemaObject.sourceNatIp = this.SourceNatIp;
            schemaObject.destinationNatIp = this.DestinationNatIp;

            return schemaObject;
        }
    }
}
