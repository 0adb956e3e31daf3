/*
 * Holds a list of usage metrics for a cloud resource, converting between CurrentUsageType and
 * SimpleMetric views. Server data arrives either through the internal constructor or through
 * UpdateViewData, which fetches the object at the resource's href and re-runs
 * PopulateFromSchemaObject on this same instance. GetSchemaObject rebuilds the schema form,
 * including the inherited type, href, links and extensions.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class CurrentUsage : Resource
    {

        /// <summary>
        /// Null until populated from a schema object whose Metric array is non-null.
        /// </summary>
        private SimpleMetric[] _metric;
        internal CurrentUsage(CurrentUsageType schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            CurrentUsageType schemaObject = ((CurrentUsageType)(schemaObjectData));
            // A null Metric array leaves the existing field as it is, so a refresh that returns no
            // metrics keeps the earlier ones.
            if ((schemaObject.Metric != null))
            {
                this._metric = new SimpleMetric[schemaObject.Metric.Length];
                for (int i = 0; (i < schemaObject.Metric.Length); i = (i + 1))
                {
                    this._metric[i] = SchemaConvertable.ConvertFromSchemaObject<SimpleMetric>(schemaObject.Metric[i], client);
                }
            }
            this.AfterUpdateFromServer();
        }
        /// <summary>
        /// Creates a view that knows only its href; the metrics stay null until UpdateViewData
        /// fetches them.
        /// </summary>
        public CurrentUsage(string href, CloudClient client)
            : 
                base(href, client)
        {
        }
        public CurrentUsage()
        {
        }
        public SimpleMetric[] Metric
        {
            get
            {
                return this._metric;
            }
            set
            {
                this._metric = value;
            }
        }
        /// <summary>
        /// Links and extensions are converted element by element; null arrays are left unset in the
        /// new schema object.
        /// </summary>
        internal override object GetSchemaObject()
        {
            CurrentUsageType schemaObject = new CurrentUsageType();
            ((ResourceType)(schemaObject)).type = this.Type;
            ((ResourceType)(schemaObject)).href = this.Href;
            ((VCloudExtensibleType)(schemaObject)).AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                ((VCloudExtensibleType)(schemaObject)).VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    ((VCloudExtensibleType)(schemaObject)).VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((this.Link != null))
            {
                ((ResourceType)(schemaObject)).Link = new LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i = (i + 1))
                {
                    ((ResourceType)(schemaObject)).Link[i] = ((LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            // Produces one SimpleMetricType per SimpleMetric, in the same order.
            if ((this.Metric != null))
            {
                schemaObject.Metric = new SimpleMetricType[this.Metric.Length];
                for (int i = 0; (i < this.Metric.Length); i = (i + 1))
                {
                    schemaObject.Metric[i] = ((SimpleMetricType)(this.Metric[i].GetSchemaObject()));
                }
            }
            return schemaObject;
        }
        /// <summary>
        /// Refreshes this object in place from the server, using GetHref for the address.
        /// </summary>
        public override void UpdateViewData()
        {
            CurrentUsageType schemaObject;
            // A failed REST call is passed to ExceptionUtil.ConvertException and the result is
            // rethrown, so callers see the converted exception; on failure no field is touched.
            try
            {
                schemaObject = this.Client.RestClient.GetForObject<CurrentUsageType>(this.GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }
            // Population runs outside the try, so an error raised here does not go through
            // ExceptionUtil.
            this.PopulateFromSchemaObject(schemaObject, this.Client);
        }
    }
}
