namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Metadata", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class MetadataType : ResourceType {
        
        private MetadataEntryType[] metadataEntryField;
        
        [System.Xml.Serialization.XmlElementAttribute("MetadataEntry")]
        public MetadataEntryType[] MetadataEntry {
            get {
                return this.metadataEntryField;
            }
            set {
                this.metadataEntryField = value;
            }
        }
    }
}
