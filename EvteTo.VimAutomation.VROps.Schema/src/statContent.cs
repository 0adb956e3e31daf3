/*
 * Holds one statistic series in typed form for XmlSerializer. Timestamps are long values, data are
 * double values and values are strings, and each array is written as repeated elements of that
 * name. Here statKey is a plain string element, not the statKey class that stat uses. Child
 * elements and attributes that match no member are kept in Any and AnyAttr.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("statContent", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class statContent {
        
        /// <summary>
        /// Each timestamps element holds one integer. Text that is not an integer or falls outside
        /// the long range makes deserialization throw.
        /// </summary>
        private long[] timestampsField;
        
        /// <summary>
        /// Each data element is parsed as a double. Nothing ties the number of data entries to the
        /// number of timestamps, so code that pairs data[i] with timestamps[i] should compare the
        /// lengths first.
        /// </summary>
        private double[] dataField;
        
        /// <summary>
        /// Textual samples, kept as strings and written as repeated values elements.
        /// </summary>
        private string[] valuesField;
        
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Unlike stat.statKey, this is just the key text in one statKey element.
        /// </summary>
        private string statKeyField;
        
        private XmlAttribute[] AnyAttrField;
        
        /// <summary>
        /// A null array writes no timestamps elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("timestamps")]
        public long[] timestamps {
            get {
                return this.timestampsField;
            }
            set {
                this.timestampsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("data")]
        public double[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("values")]
        public string[] values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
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
        
        public string statKey {
            get {
                return this.statKeyField;
            }
            set {
                this.statKeyField = value;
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
