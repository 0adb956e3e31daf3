/*
 * Base of VdcReferenceType and VdcLinkType. The XmlInclude attributes let the serializer accept
 * those derived types wherever a ReferenceType is declared.
 */
namespace EvteTo.VimAutomation.PCloud.Schema {
    using System.Xml.Serialization;

    /// <summary>
    /// A reference to an entity by its href.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vchs")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcReferenceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcLinkType))]
    public class ReferenceType {
        
        /// <summary>
        /// Read from an XML attribute, not a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href { get; set; }
    }
}
