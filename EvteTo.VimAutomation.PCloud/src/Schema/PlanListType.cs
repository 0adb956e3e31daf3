/*
 * Root of the plan list reply. XmlRoot registers it in the DataHelper element-name map, and each
 * plans element becomes one PlanType.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The plans that instances are created from.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("PlanList", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class PlanListType {
        
        [System.Xml.Serialization.XmlElementAttribute("plans")]
        public PlanType[] plans { get; set; }
    }
}
