/*
 * Declares an empty resource type for XmlSerializer; an instance writes only an empty resource
 * element.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// These markers make the five symptom types known to a serializer built for resource. If one
    /// of them is put in its place, it is written with xsi:type and read back as that type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(symptomDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(symptomDefinitions))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(symptomQuery))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(symptomState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(symptoms))]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resource", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resource {
    }
}
