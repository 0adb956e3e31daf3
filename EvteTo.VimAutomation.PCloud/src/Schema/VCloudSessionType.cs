namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The answer to a session request on a virtual data center.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("VCloudSession", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class VCloudSessionType {
        
        [System.Xml.Serialization.XmlElementAttribute("VdcLink")]
        public VdcLinkType VdcLink { get; set; }
    }
}
