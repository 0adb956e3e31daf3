/*
 * Root of the on-demand instance list reply. Its XmlRoot attribute puts it in the DataHelper
 * element-name map under the vchs namespace and "InstanceList"; each instances element is read as
 * one InstanceType.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The instances of an on-demand account.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("InstanceList", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class InstanceListType {
        
        [System.Xml.Serialization.XmlElementAttribute("instances")]
        public InstanceType[] instances { get; set; }
    }
}
