/*
 * Describes one state of an alert definition: its symptom set, its impact, a list of
 * recommendation-priority entries and a severity string. alertDefinition.states holds these
 * objects. Each recommendationPriorityMap entry is an alertDefinitionStateEntry key/value pair.
 * Extra elements and attributes go to Any and AnyAttr.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertDefinitionState", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertDefinitionState {
        
        /// <summary>
        /// Item is a choice between two element names. Reading a baseSymptomSet element creates a
        /// baseSymptomSet, and reading a symptomSet element creates a symptomSet. On write, the
        /// runtime type of the stored object picks which element name is emitted.
        /// </summary>
        private baseSymptomSet ItemField;
        
        private alertDefinitionImpact impactField;
        
        /// <summary>
        /// The map is an array of key/value entries, not a dictionary. Duplicate keys are kept as
        /// read, and finding a key means scanning the array.
        /// </summary>
        private alertDefinitionStateEntry[] recommendationPriorityMapField;
        
        private XmlElement[] AnyField;
        
        /// <summary>
        /// severity is a plain child element, not an attribute. It is declared after Any, so on
        /// write any captured extra elements come out before it.
        /// </summary>
        private string severityField;
        
        private XmlAttribute[] AnyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute("baseSymptomSet", typeof(baseSymptomSet))]
        [System.Xml.Serialization.XmlElementAttribute("symptomSet", typeof(symptomSet))]
        public baseSymptomSet Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
        
        public alertDefinitionImpact impact {
            get {
                return this.impactField;
            }
            set {
                this.impactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recommendationPriorityMap")]
        public alertDefinitionStateEntry[] recommendationPriorityMap {
            get {
                return this.recommendationPriorityMapField;
            }
            set {
                this.recommendationPriorityMapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
        public string severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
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
