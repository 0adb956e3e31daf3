/*
 * Carries the criteria of a symptom query as XML, on top of resource's members. These are the
 * symptom and definition ids, a nested resourceQuery, two flags, alarm type and criticality
 * strings, start and cancel time ranges, a stat key and a compositeOperator. XmlSerializer maps
 * each property to a child element of the same name, and the two timeRange members nest elements
 * holding startTime and endTime. Unmatched child elements and attributes are kept in Any and
 * AnyAttr. The class itself checks no combination of fields.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("symptomQuery", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class symptomQuery : resource {
        
        private string symptomIdField;
        
        /// <summary>
        /// Nested resourceQuery element that uses that type's own mapping; null omits it on write.
        /// </summary>
        private resourceQuery resourcequeryField;
        
        /// <summary>
        /// Neither bool flag has a Specified companion, so both are always written, as false when
        /// never set. A query built without touching them still serializes includeChildrenResources
        /// and activeOnly as false.
        /// </summary>
        private bool includeChildrenResourcesField;
        
        private bool activeOnlyField;
        
        /// <summary>
        /// alarmType and alarmCriticality are plain strings rather than enums, so any text is
        /// accepted and written as-is. Null omits the element.
        /// </summary>
        private string alarmTypeField;
        
        private string alarmCriticalityField;
        
        /// <summary>
        /// Null omits the element. A non-null range always carries both startTime and endTime,
        /// because those are longs with no Specified pair; cancelTimeRange behaves the same way.
        /// </summary>
        private timeRange startTimeRangeField;
        
        private timeRange cancelTimeRangeField;
        
        private string symptomDefinitionIdField;
        
        private string statKeyField;
        
        private XmlElement[] AnyField;
        
        private string compositeOperatorField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string symptomId {
            get {
                return this.symptomIdField;
            }
            set {
                this.symptomIdField = value;
            }
        }
        
        public resourceQuery resourcequery {
            get {
                return this.resourcequeryField;
            }
            set {
                this.resourcequeryField = value;
            }
        }
        
        public bool includeChildrenResources {
            get {
                return this.includeChildrenResourcesField;
            }
            set {
                this.includeChildrenResourcesField = value;
            }
        }
        
        public bool activeOnly {
            get {
                return this.activeOnlyField;
            }
            set {
                this.activeOnlyField = value;
            }
        }
        
        public string alarmType {
            get {
                return this.alarmTypeField;
            }
            set {
                this.alarmTypeField = value;
            }
        }
        
        public string alarmCriticality {
            get {
                return this.alarmCriticalityField;
            }
            set {
                this.alarmCriticalityField = value;
            }
        }
        
        public timeRange startTimeRange {
            get {
                return this.startTimeRangeField;
            }
            set {
                this.startTimeRangeField = value;
            }
        }
        
        public timeRange cancelTimeRange {
            get {
                return this.cancelTimeRangeField;
            }
            set {
                this.cancelTimeRangeField = value;
            }
        }
        
        public string symptomDefinitionId {
            get {
                return this.symptomDefinitionIdField;
            }
            set {
                this.symptomDefinitionIdField = value;
            }
        }
        
        public string statKey {
            get {
                return this.statKeyField;
            }
            set {
                this.statKeyField = value;
            }
        }
        
        /// <summary>
        /// Only child elements that no named member claims fall into this array; named ones such as
        /// compositeOperator are matched first. They are emitted again on write.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
        /// <summary>
        /// An ordinary named element despite being declared after Any, because XmlSerializer
        /// matches named members before handing leftovers to XmlAnyElement.
        /// </summary>
        public string compositeOperator {
            get {
                return this.compositeOperatorField;
            }
            set {
                this.compositeOperatorField = value;
            }
        }
        
        /// <summary>
        /// Holds attributes on the query element that match no member, so they round-trip
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public XmlAttribute[] AnyAttr {
            get {
                return this.AnyAttrField;
            }
            set {
                this.AnyAttrField = value;
            }
        }
    }
}
