/*
 * One plan inside a PlanListType. It has no XmlRoot, so it is never read as a document root, and
 * each field is a string that stays null when its element is missing.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// A plan; serviceName tells which service its instances belong to.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    public class PlanType {
        
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string id { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string name { get; set; }
        
        /// <summary>
        /// The region is kept as free text and is not checked against any list here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public string region { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("description")]
        public string description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceName")]
        public string serviceName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("planVersion")]
        public string planVersion { get; set; }
    }
}
