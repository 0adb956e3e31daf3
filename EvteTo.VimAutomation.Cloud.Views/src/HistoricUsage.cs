/*
 * Wraps a HistoricUsageType resource whose data is an array of time series metrics, each held as a
 * TimeSeriesMetric view. PopulateFromSchemaObject fills the inherited resource fields and then
 * converts each metric series. UpdateViewData fetches the resource again with a GET on GetHref and
 * repopulates. GetSchemaObject reverses the mapping, rebuilding the type, href, extension data,
 * links and metric series into a new schema object.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using Spring.Http;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class HistoricUsage : Resource
    {
        private TimeSeriesMetric[] _metricSeries;

        /// <summary>
        /// Populates from the same schema object that the base constructor receives.
        /// </summary>
        internal HistoricUsage(HistoricUsageType schemaObject, CloudClient client)
            : base((ResourceType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            HistoricUsageType schemaObject = (HistoricUsageType)schemaObjectData;
            // When the response has no MetricSeries, the field keeps its earlier value instead of
            // being cleared. Two schema series give a two-element array in the same order.
            if (schemaObject.MetricSeries != null)
            {
                _metricSeries = new TimeSeriesMetric[schemaObject.MetricSeries.Length];
                for (int i1 = 0; i1 < schemaObject.MetricSeries.Length; i1++)
                {
                    _metricSeries[i1] = SchemaConvertable.ConvertFromSchemaObject<TimeSeriesMetric>(schemaObject.MetricSeries[i1], client);
                }
            }
            AfterUpdateFromServer();
        }

        /// <summary>
        /// This constructor sets no metric series itself; they stay null until populated.
        /// </summary>
        public HistoricUsage(string href, CloudClient client)
            : base(href, client)
        {
        }

        public HistoricUsage() { }

        public TimeSeriesMetric[] MetricSeries
        {
            get
            {
                return this._metricSeries;
            }
            set
            {
                this._metricSeries = value;
            }
        }

        /// <summary>
        /// Null arrays stay null in the schema object, and each element is converted by its own
        /// GetSchemaObject.
        /// </summary>
        internal override object GetSchemaObject()
        {
            HistoricUsageType schemaObject = new HistoricUsageType();
            schemaObject.type = Type;
            schemaObject.href = Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i1 = 0; i1 < this.VCloudExtension.Length; i1++)
                {
                    schemaObject.VCloudExtension[i1] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i1].GetSchemaObject();
                }
            }

            if (this.Link != null)
            {
                schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int i1 = 0; i1 < this.Link.Length; i1++)
                {
                    schemaObject.Link[i1] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i1].GetSchemaObject();
                }
            }
            if (MetricSeries != null)
            {
                schemaObject.MetricSeries = new TimeSeriesMetricType[MetricSeries.Length];
                for (int i1 = 0; i1 < MetricSeries.Length; i1++)
                {
                    schemaObject.MetricSeries[i1] = (TimeSeriesMetricType)MetricSeries[i1].GetSchemaObject();
                }
            }
            return schemaObject;
        }

        /// <summary>
        /// REST exceptions are converted through ExceptionUtil.ConvertException and rethrown before
        /// any field changes, so a failed reload leaves the view as it was.
        /// </summary>
        public override void UpdateViewData()
        {
            HistoricUsageType updatedSchemaObject;
            try
            {
                updatedSchemaObject = Client.RestClient.GetForObject<HistoricUsageType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, Client);
            }

            PopulateFromSchemaObject(updatedSchemaObject, Client);
        }
    }
}
