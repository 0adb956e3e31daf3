/*
 * Root of the service group reply, registered in the DataHelper map under the vchs namespace and
 * "ServiceGroups".
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// The billing service groups of an account.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlRootAttribute("ServiceGroups", Namespace="http://www.evteto.com/vchs", IsNullable=false)]
    public class ServiceGroupsType {
        
        /// <summary>
        /// The repeated child element is named ServiceGroup, while the property is named
        /// ServiceGroupList. The attribute sets the XML name, not the property name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ServiceGroup")]
        public ServiceGroupType[] ServiceGroupList { get; set; }
    }
}
