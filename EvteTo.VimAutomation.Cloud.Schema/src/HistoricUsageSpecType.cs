namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("HistoricUsageSpec", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class HistoricUsageSpecType {
        
        private TimeType itemField;
        
        private TimeType item1Field;
        
        private string[] metricPatternField;
        
        [System.Xml.Serialization.XmlElementAttribute("StartTime")]
        public TimeType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EndTime")]
        public TimeType Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MetricPattern")]
        public string[] MetricPattern {
            get {
                return this.metricPatternField;
            }
            set {
                this.metricPatternField = value;
            }
        }
    }
}
