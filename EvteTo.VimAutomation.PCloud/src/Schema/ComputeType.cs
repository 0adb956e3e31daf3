namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The compute data of a service: its virtual data centers.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("Compute", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class ComputeType : EntityType {
        
        [System.Xml.Serialization.XmlElementAttribute("VdcRef")]
        public VdcReferenceType[] VdcRef { get; set; }
    }
}
