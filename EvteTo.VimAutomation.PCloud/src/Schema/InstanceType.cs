/*
 * One entry of an instance list. It has no XmlRoot, so it is read only nested inside
 * InstanceListType and is not in the element-name map. Every field is a string, so ids, versions
 * and URLs arrive unparsed and stay null when their element is missing.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// An instance of an on-demand account; instanceAttributes is JSON text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    public class InstanceType {
        
        /// <summary>
        /// The element names are lower case exactly as written here. XmlSerializer matches names
        /// case-sensitively, so an element spelled "Id" would not bind and the field would stay
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string id { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string name { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("planId")]
        public string planId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("apiUrl")]
        public string apiUrl { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("dashboardUrl")]
        public string dashboardUrl { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("description")]
        public string description { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("instanceAttributes")]
        public string instanceAttributes { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("instanceVersion")]
        public string instanceVersion { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public string region { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceGroupId")]
        public string serviceGroupId { get; set; }
    }
}
