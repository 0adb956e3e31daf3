/*
 * Describes an interval as a count plus an interval type string. XmlSerializer treats
 * quantifierSpecified as the switch for whether the quantifier element exists, so the count and
 * its flag must be set together.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("intervalUnit", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class intervalUnit {
        
        /// <summary>
        /// Defaults to 0. It is written only when quantifierSpecified is true.
        /// </summary>
        private int quantifierField;
        
        private bool quantifierSpecifiedField;
        
        private string intervalTypeField;
        
        public int quantifier {
            get {
                return this.quantifierField;
            }
            set {
                this.quantifierField = value;
            }
        }
        
        /// <summary>
        /// Follows the XmlSerializer Specified pattern: it is set to true when a quantifier element
        /// is read, and it gates writing that element. For example, quantifier 5 with this flag
        /// false writes no quantifier at all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantifierSpecified {
            get {
                return this.quantifierSpecifiedField;
            }
            set {
                this.quantifierSpecifiedField = value;
            }
        }
        
        /// <summary>
        /// Null leaves the intervalType element out.
        /// </summary>
        public string intervalType {
            get {
                return this.intervalTypeField;
            }
            set {
                this.intervalTypeField = value;
            }
        }
    }
}
