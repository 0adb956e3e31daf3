/*
 * Carries one key with an int value for the recommendationPriorityMap of an alert definition
 * state. It uses XmlSerializer's Specified pattern so the value can be left out.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertDefinitionStateEntry", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertDefinitionStateEntry {
        
        private string keyField;
        
        private int valueField;
        
        /// <summary>
        /// XmlSerializer checks valueSpecified to decide whether to write value, and sets it to
        /// true when it reads a value element. The flag itself is never XML because of XmlIgnore.
        /// Setting value alone does not set the flag: with value=3 and valueSpecified=false, only
        /// the key element is written.
        /// </summary>
        private bool valueSpecifiedField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public int value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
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
