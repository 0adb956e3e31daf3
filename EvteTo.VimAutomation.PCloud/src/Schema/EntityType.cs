namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// An entity of the service, addressed by its href.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComputeType))]
    public class EntityType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href { get; set; }
    }
}
