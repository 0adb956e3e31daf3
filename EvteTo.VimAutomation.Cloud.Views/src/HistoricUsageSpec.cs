/*
 * Converts between HistoricUsageSpecType and a view that holds two Time values and a list of
 * metric pattern strings. PopulateFromSchemaObject converts Item and Item1 into Time views and
 * copies the pattern array reference. GetSchemaObject builds a new schema object from the current
 * properties.
 */
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class HistoricUsageSpec : SchemaConvertable
    {
        private Time _item;
        private Time _item1;
        private string[] _metricPattern;

        internal HistoricUsageSpec(HistoricUsageSpecType schemaObject, CloudClient client) :
            base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            HistoricUsageSpecType schemaObject = (HistoricUsageSpecType)schemaObjectData;
            // Item and Item1 are converted independently, each through ConvertFromSchemaObject
            // with the same client.
            _item = SchemaConvertable.ConvertFromSchemaObject<Time>(schemaObject.Item, client);
            _item1 = SchemaConvertable.ConvertFromSchemaObject<Time>(schemaObject.Item1, client);
            // The view and the schema object share this string array, so a change to one of its
            // elements shows in both.
            _metricPattern = schemaObject.MetricPattern;
            AfterUpdateFromServer();
        }

        public HistoricUsageSpec() { }

        public Time Item
        {
            get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }

        public Time Item1
        {
            get
            {
                return this._item1;
            }
            set
            {
                this._item1 = value;
            }
        }

        public string[] MetricPattern
        {
            get
            {
                return this._metricPattern;
            }
            set
            {
                this._metricPattern = value;
            }
        }

        internal override object GetSchemaObject()
        {
            HistoricUsageSpecType schemaObject = new HistoricUsageSpecType();

            // Item and Item1 are converted only when set; a null one leaves the matching schema
            // field unset.
            if (Item != null)
            {
                schemaObject.Item = (EvteTo.VimAutomation.Cloud.Schema.TimeType)Item.GetSchemaObject();
            }
            if (Item1 != null)
            {
                schemaObject.Item1 = (EvteTo.VimAutomation.Cloud.Schema.TimeType)Item1.GetSchemaObject();
            }
            // MetricPattern is handed over as the same array reference, null included.
            schemaObject.MetricPattern = MetricPattern;
            return schemaObject;
        }
    }
}
