/*
 * Extends baseSymptomSet with symptom definition ids, several operator and traversal strings, and
 * an optional numeric value, for XML under the symptomSet root. The optional value follows
 * XmlSerializer's Specified convention: value and valueSpecified work as a pair, and a caller must
 * set both for the value element to appear. The string members carry no enforced vocabulary, so
 * any text set on them is written verbatim.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("symptomSet", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class symptomSet : baseSymptomSet {
        
        private string[] symptomDefinitionIdsField;
        
        private string relationField;
        
        private string aggregationField;
        
        private string symptomSetOperatorField;
        
        private string populationOperatorField;
        
        private string traversalSpecTypeField;
        
        private double valueField;
        
        private bool valueSpecifiedField;
        
        /// <summary>
        /// Each id becomes its own repeated symptomDefinitionIds element, with one id per element
        /// despite the plural name. For example, two ids yield two sibling symptomDefinitionIds
        /// elements, and null yields none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("symptomDefinitionIds")]
        public string[] symptomDefinitionIds {
            get {
                return this.symptomDefinitionIdsField;
            }
            set {
                this.symptomDefinitionIdsField = value;
            }
        }
        
        public string relation {
            get {
                return this.relationField;
            }
            set {
                this.relationField = value;
            }
        }
        
        public string aggregation {
            get {
                return this.aggregationField;
            }
            set {
                this.aggregationField = value;
            }
        }
        
        public string symptomSetOperator {
            get {
                return this.symptomSetOperatorField;
            }
            set {
                this.symptomSetOperatorField = value;
            }
        }
        
        public string populationOperator {
            get {
                return this.populationOperatorField;
            }
            set {
                this.populationOperatorField = value;
            }
        }
        
        public string traversalSpecType {
            get {
                return this.traversalSpecTypeField;
            }
            set {
                this.traversalSpecTypeField = value;
            }
        }
        
        /// <summary>
        /// Written only when valueSpecified is true, so setting value to 2.5 alone produces no
        /// value element. On read, valueSpecified becomes true when the element is present, which
        /// is how an explicit 0 is told apart from an absent value.
        /// </summary>
        public double value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore stops this flag from becoming an element of its own. XmlSerializer links it to
        /// value purely by the name valueSpecified, so renaming either property breaks the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified {
            get {
                return this.valueSpecifiedField;
            }
            set {
                this.valueSpecifiedField = value;
            }
        }
    }
}
