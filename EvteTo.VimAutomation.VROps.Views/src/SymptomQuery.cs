using System;
using System.Linq;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;
using System.Xml;


namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    ///
    ///Query specification for a specified symptom. Permits queries
    ///        of the form:
    ///
    ///        Symptom               Relationship         Resources
    ///
    ///        [symptomID, symptomID, symptomID, symptomID] SELF
    ///        [symptomID, symptomID, symptomID, symptomID] ALLDESCENDANTS
    ///        [symptomID, symptomID, symptomID, symptomID, symptomID] PARENT
    ///        [symptomID, symptomID, symptomID, symptomID, symptomID] ANCESTOR
    ///        [symptomID, symptomID, symptomID, symptomID, symptomID] DESCENDANT
    ///
    ///        Provides filters for alertCriticality and alertType. The default
    ///        for both of these filters is ALL, which is equivalent to not
    ///        adding a filter. Setting this to any other value results in
    ///        the passed in symptoms not matching the constraints to not
    ///        be returned. For example, CRITICAL for alertCriticality will
    ///        result in filtering out all symptoms besides those, who have
    ///        alerts with CRITICAL criticality.
    ///    
    ///
    /// </summary>

    [SchemaType(typeof(Schema.symptomQuery))]
    public class SymptomQuery : ViewBase
    {
        /// <summary>
        /// Builds the query from its wire form and shares the client with the nested resource query
        /// and time ranges.
        /// </summary>
        public SymptomQuery(IRestOperations client, Schema.symptomQuery schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        public SymptomQuery()
        {
        }

        /// <summary>
        /// The ALL default for the alert type and criticality filters is kept only on the server
        /// side. These methods copy the strings as they are and fill in no default.
        /// </summary>
        protected void PopulateFromSchemaObject(Schema.symptomQuery schemaObject)
        {
            base.PopulateFromSchemaObject((Schema.resource)schemaObject);
            this.SymptomId = schemaObject.symptomId;
            // The resource query and both time ranges are nested views, so each is converted
            // through the client and not copied by reference.
            this.Resourcequery = ViewBase.FromSchemaObject<Views.ResourceQuery>(Client, schemaObject.resourcequery);
            // IncludeChildrenResources and ActiveOnly are non-nullable booleans, so when the wire
            // value is missing they come back false.
            this.IncludeChildrenResources = schemaObject.includeChildrenResources;
            this.ActiveOnly = schemaObject.activeOnly;
            // The alarm type and criticality are free-form strings, and no check here limits them
            // to the options listed in their comments.
            this.AlarmType = schemaObject.alarmType;
            this.AlarmCriticality = schemaObject.alarmCriticality;
            // The start and cancel ranges are converted separately, and either one may be absent.
            this.StartTimeRange = ViewBase.FromSchemaObject<Views.TimeRange>(Client, schemaObject.startTimeRange);
            this.CancelTimeRange = ViewBase.FromSchemaObject<Views.TimeRange>(Client, schemaObject.cancelTimeRange);
            this.SymptomDefinitionId = schemaObject.symptomDefinitionId;
            this.StatKey = schemaObject.statKey;
            this.Any = schemaObject.Any;
            this.CompositeOperator = schemaObject.compositeOperator;
            this.AnyAttr = schemaObject.AnyAttr;
        }
        /// <summary>
        /// The field order matches PopulateFromSchemaObject, and any new field has to be added in
        /// both places.
        /// </summary>
        protected void PopulateSchemaObject(Schema.symptomQuery schemaObject)
        {
            base.PopulateSchemaObject((Schema.resource)schemaObject);
            schemaObject.symptomId = this.SymptomId;
            // An unset Resourcequery or time range is handed to ToSchemaObject as it is, and
            // whatever that returns goes on the wire.
            schemaObject.resourcequery = ViewBase.ToSchemaObject<Schema.resourceQuery>(this.Resourcequery);
            schemaObject.includeChildrenResources = this.IncludeChildrenResources;
            schemaObject.activeOnly = this.ActiveOnly;
            schemaObject.alarmType = this.AlarmType;
            schemaObject.alarmCriticality = this.AlarmCriticality;
            schemaObject.startTimeRange = ViewBase.ToSchemaObject<Schema.timeRange>(this.StartTimeRange);
            schemaObject.cancelTimeRange = ViewBase.ToSchemaObject<Schema.timeRange>(this.CancelTimeRange);
            schemaObject.symptomDefinitionId = this.SymptomDefinitionId;
            schemaObject.statKey = this.StatKey;
            schemaObject.Any = this.Any;
            schemaObject.compositeOperator = this.CompositeOperator;
            schemaObject.AnyAttr = this.AnyAttr;
        }
        protected override object ToSchemaObject()
        {
            // Each call builds a new symptomQuery from the view's current state.
            var retval = new Schema.symptomQuery();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        /// <summary>
        /// The
        ///            identifier of the symptom to query.
        /// </summary>
        public System.String SymptomId { get; set; }
        /// <summary>
        /// The resourceQuery object, indicating the resources to
        ///                which the symptom query will be applied.
        /// </summary>
        public Views.ResourceQuery Resourcequery { get; set; }
        /// <summary>
        /// Whether or not to return children of searched resource.
        ///                It will return children for all specified resources
        ///                if this is set to true.
        /// </summary>
        public System.Boolean IncludeChildrenResources { get; set; }
        /// <summary>
        /// Whether or not to return only the active alarms. If
        ///                this is set to "false", all alarms will be returned
        ///                irrespective of the alarm status. By default, this
        ///                parameter is set to "false".
        /// </summary>
        public System.Boolean ActiveOnly { get; set; }
        /// <summary>
        /// Alarm type to filter based on.Alarm with given type
        ///                is queried. Options: CPU, Memory, DESIGN, APPLICATION,
        ///                HEALTH, CAPACITY, COMPLIANCE, DATA,ZOMBIE,ALERT,
        ///                LATE_DATA,LOG,ALL. The default is ALL ALERTS.
        /// </summary>
        public System.String AlarmType { get; set; }
        /// <summary>
        /// Alarm criticality to filter based on. Options:
        ///                INFO,WARN,IMMEDIATE,CRITICAL,AUTO, ALL
        /// </summary>
        public System.String AlarmCriticality { get; set; }
        /// <summary>
        /// The TimeRange to consider the symptom occurred.The
        ///                endTime is assumed to be now and the startTime is
        ///                determined from the duration and the unit indicted
        ///                in the TimeRange.
        /// </summary>
        public Views.TimeRange StartTimeRange { get; set; }
        /// <summary>
        /// The TimeRange to consider the symptom cancelled.
        ///                The endTime is assumed to be now and the startTime
        ///                is determined from the duration and the unit indicted
        ///                in the TimeRange.
        /// </summary>
        public Views.TimeRange CancelTimeRange { get; set; }
        /// <summary>
        /// This field is used to filter the queried symptoms
        ///                based on the provided SymptomDefinitionID.
        /// </summary>
        public System.String SymptomDefinitionId { get; set; }
        public System.String StatKey { get; set; }
        public System.Xml.XmlElement[] Any { get; set; }
        public System.String CompositeOperator { get; set; }
        public System.Xml.XmlAttribute[] AnyAttr { get; set; }
    }
}
