/*
 * XML serialization shapes for an error reply: the root error element carries httpStatusCode and
 * apiErrorCode attributes, a message, an optional validationFailures block and an optional
 * moreInformation list, all in one XML namespace. XmlSerializer fills these classes from reply
 * text, leaving absent elements null and absent int attributes at 0.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.VROps.Views
{
    [XmlRoot("error", IsNullable = false, Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Serializable()]
    public class Error
    {
        [XmlAttribute(AttributeName = "httpStatusCode", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public int HttpStatusCode { get; set; }

        [XmlAttribute(AttributeName = "apiErrorCode", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public int ApiErrorCode { get; set; }

        [XmlElement(ElementName = "message", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public string Message { get; set; }

        [XmlElement(ElementName = "validationFailures", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public ValidationFailures ValidationFailures { get; set; }

        /// <summary>
        /// The moreInformation element wraps info children, so &lt;info
        /// name="node"&gt;x&lt;/info&gt; inside it becomes an Info with Name "node" and Value "x".
        /// </summary>
        [XmlArray(ElementName = "moreInformation", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        [XmlArrayItem(typeof(Info), ElementName = "info", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public Info[] MoreInformation { get; set; }
    }

    [System.Serializable()]
    public class ValidationFailures
    {
        /// <summary>
        /// There is no wrapper per item: each validationFailure child of validationFailures is read
        /// directly into this list, so two sibling elements give two entries.
        /// </summary>
        [XmlElement(ElementName = "validationFailure", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public List<ValidationFailure> Failures { get; set; }
    }

    [System.Serializable()]
    public class ValidationFailure
    {
        [XmlElement(ElementName = "failureMessage", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public string FailureMessage { get; set; }

        [XmlElement(ElementName = "violationPath", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public string ViolationPath { get; set; }
    }

    
    [System.Serializable()]
    public class Info
    {
        [XmlAttribute(AttributeName = "name", Namespace = "http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
        public string Name { get; set; }

        /// <summary>
        /// Takes the element's text content, while Name comes from the attribute on the same
        /// element.
        /// </summary>
        [XmlText()]
        public string Value { get; set; }
    }
}
