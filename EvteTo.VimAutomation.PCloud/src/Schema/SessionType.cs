namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The session of the logged-in user; only its presence is checked.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("Session", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class SessionType {
    }
}
