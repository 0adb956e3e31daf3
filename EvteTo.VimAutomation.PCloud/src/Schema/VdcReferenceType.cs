namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// A reference to a virtual data center, with its name and status.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("VdcRef", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class VdcReferenceType : ReferenceType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status { get; set; }
    }
}
