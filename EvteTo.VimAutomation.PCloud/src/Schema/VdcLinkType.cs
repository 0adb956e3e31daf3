namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The address of the management server of a virtual data center, with the token of the session opened there.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    public class VdcLinkType : ReferenceType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string authorizationToken { get; set; }
    }
}
