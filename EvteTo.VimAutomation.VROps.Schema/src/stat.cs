/*
 * Models one statistic series for XmlSerializer. A nested statKey object names the metric, while
 * timestamps, data, values, the min and max thresholds and the smoothed values are each one string
 * element that is not parsed here. Links repeat as links elements. Child elements and attributes
 * that match no member are kept in Any and AnyAttr, so they survive a read followed by a write.
 * statContent carries a series as typed arrays instead, so callers using this class must parse the
 * strings themselves.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("stat", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class stat {
        
        /// <summary>
        /// The whole timestamp series is one string. Its separator and units are whatever the XML
        /// holds.
        /// </summary>
        private string timestampsField;
        
        /// <summary>
        /// Serialized as a statKey element that contains a key element. In statContent, statKey is
        /// a bare string instead.
        /// </summary>
        private statKey statKeyField;
        
        /// <summary>
        /// Free string that is not checked against any set of roll-up names.
        /// </summary>
        private string rollUpTypeField;
        
        private intervalUnit intervalUnitField;
        
        /// <summary>
        /// Like timestamps, this is one unparsed string. Lining its entries up with timestamps by
        /// position is up to callers.
        /// </summary>
        private string dataField;
        
        /// <summary>
        /// Kept apart from data and also stored as a single string.
        /// </summary>
        private string valuesField;
        
        /// <summary>
        /// The threshold series are single strings, and nothing enforces min below max here.
        /// </summary>
        private string minThresholdDataField;
        
        private string maxThresholdDataField;
        
        /// <summary>
        /// Smoothed series, stored like data without parsing.
        /// </summary>
        private string smoothValuesField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string timestamps {
            get {
                return this.timestampsField;
            }
            set {
                this.timestampsField = value;
            }
        }
        
        public statKey statKey {
            get {
                return this.statKeyField;
            }
            set {
                this.statKeyField = value;
            }
        }
        
        public string rollUpType {
            get {
                return this.rollUpTypeField;
            }
            set {
                this.rollUpTypeField = value;
            }
        }
        
        public intervalUnit intervalUnit {
            get {
                return this.intervalUnitField;
            }
            set {
                this.intervalUnitField = value;
            }
        }
        
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public string values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }
        
        public string minThresholdData {
            get {
                return this.minThresholdDataField;
            }
            set {
                this.minThresholdDataField = value;
            }
        }
        
        public string maxThresholdData {
            get {
                return this.maxThresholdDataField;
            }
            set {
                this.maxThresholdDataField = value;
            }
        }
        
        public string smoothValues {
            get {
                return this.smoothValuesField;
            }
            set {
                this.smoothValuesField = value;
            }
        }
        
        /// <summary>
        /// Each link is its own links element with no wrapper.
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
        /// Holds child elements that match none of the members above.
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
        /// Holds attributes on the stat element, since no member here is mapped to an attribute.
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
