/*
 * Models a symptom on a resource for XmlSerializer: the resource, the symptom definition, a
 * criticality, a message, three times, an id, a kpi flag, links and an extension object. The longs
 * and the bool cannot be null, so they are always written and read back as 0 or false when their
 * elements are missing. Child elements and attributes that match no member go to Any and AnyAttr.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("symptom", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class symptom {
        
        /// <summary>
        /// Written as a resourceId element and omitted when null.
        /// </summary>
        private string resourceIdField;
        
        /// <summary>
        /// A long with no Specified companion, so 0 is written even when it was never set, and a
        /// reader cannot tell a missing element from an explicit 0.
        /// </summary>
        private long startTimeUTCField;
        
        /// <summary>
        /// Reads as 0 when the element is absent, just like startTimeUTC. Nothing here keeps it at
        /// or after the start time.
        /// </summary>
        private long updateTimeUTCField;
        
        /// <summary>
        /// Reads as 0 when the element is absent, which looks the same as an explicit 0 in the
        /// data.
        /// </summary>
        private long cancelTimeUTCField;
        
        /// <summary>
        /// Free string that is not checked against any fixed list of levels.
        /// </summary>
        private string symptomCriticalityField;
        
        /// <summary>
        /// Refers to a definition by id only. Nothing here checks that the definition exists.
        /// </summary>
        private string symptomDefinitionIdField;
        
        private string messageField;
        
        /// <summary>
        /// The @ only marks a verbatim identifier, so the XML element is still named extension.
        /// </summary>
        private @extension extensionField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        private string idField;
        
        private bool kpiField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string resourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
        
        public long startTimeUTC {
            get {
                return this.startTimeUTCField;
            }
            set {
                this.startTimeUTCField = value;
            }
        }
        
        public long updateTimeUTC {
            get {
                return this.updateTimeUTCField;
            }
            set {
                this.updateTimeUTCField = value;
            }
        }
        
        public long cancelTimeUTC {
            get {
                return this.cancelTimeUTCField;
            }
            set {
                this.cancelTimeUTCField = value;
            }
        }
        
        public string symptomCriticality {
            get {
                return this.symptomCriticalityField;
            }
            set {
                this.symptomCriticalityField = value;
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
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public @extension @extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        /// <summary>
        /// Repeated links elements with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public linkTag[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        /// <summary>
        /// Keeps child elements that match no member here.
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
        /// An element rather than an attribute, because XmlSerializer maps members to elements
        /// unless told otherwise.
        /// </summary>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// False when the element is absent, and always written on output.
        /// </summary>
        public bool kpi {
            get {
                return this.kpiField;
            }
            set {
                this.kpiField = value;
            }
        }
        
        /// <summary>
        /// Keeps all attributes of the symptom element, since no member is mapped to an attribute.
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
