/*
 * Wraps a list of metric name patterns for CurrentUsageSpecType, taking the array from the schema
 * object and handing it back out in GetSchemaObject.
 */
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class CurrentUsageSpec : SchemaConvertable
    {

        private string[] _metricPattern;
        internal CurrentUsageSpec(CurrentUsageSpecType schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            CurrentUsageSpecType schemaObject = ((CurrentUsageSpecType)(schemaObjectData));
            // Keeps the schema's array reference rather than a copy; null stays null.
            this._metricPattern = schemaObject.MetricPattern;
            this.AfterUpdateFromServer();
        }
        public CurrentUsageSpec()
        {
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
        /// <summary>
        /// Sets only MetricPattern, and the new schema object shares the same array with this view.
        /// </summary>
        internal override object GetSchemaObject()
        {
            CurrentUsageSpecType schemaObject = new CurrentUsageSpecType();
            schemaObject.MetricPattern = this.MetricPattern;
            return schemaObject;
        }
    }
}
