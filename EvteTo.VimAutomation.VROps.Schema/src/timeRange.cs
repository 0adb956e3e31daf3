/*
 * Pairs a start and an end time as two long child elements. symptomQuery nests it for its start
 * and cancel time ranges.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("timeRange", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class timeRange {
        
        /// <summary>
        /// Both longs lack a Specified companion, so both are always written, and an unset bound
        /// serializes as 0. Nothing here keeps startTime at or before endTime.
        /// </summary>
        private long startTimeField;
        
        private long endTimeField;
        
        public long startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        public long endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
    }
}
