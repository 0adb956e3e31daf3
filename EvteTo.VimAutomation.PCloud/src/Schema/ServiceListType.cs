namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The services of a subscription account; each service href leads to its compute data.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("ServiceList", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class ServiceListType {
        
        [System.Xml.Serialization.XmlElementAttribute("Service")]
        public EntityType[] Service { get; set; }
    }
}
