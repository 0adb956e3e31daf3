/*
 * One service group inside ServiceGroupsType. The ServiceGroup view copies its id and name.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// A billing service group.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    public class ServiceGroupType {
        
        /// <summary>
        /// A missing element leaves this null, and the Id of the view is then null too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public string id { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string name { get; set; }
    }
}
