/*
 * Describes one adapter instance for XmlSerializer, with each public property mapped to a child
 * element of the same name and backed by a private field that has no other logic. Each value-type
 * member (the counts, the collector id, the monitoring interval and the two timestamps) is paired
 * with an XmlIgnore'd Specified flag. The serializer reads that flag to decide whether to write
 * the element, and sets it when it reads one. Arrays are written as repeated elements with no
 * wrapper. Any and AnyAttr keep elements and attributes the type does not declare, so they survive
 * a read-then-write round trip. adapterInstancesInfoDto groups these instances in a list.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Serializable lets the runtime formatters copy the private fields directly.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("adapterInstanceInfoDto", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class adapterInstanceInfoDto {
        
        /// <summary>
        /// Null reference members, such as this key and the strings below, are left out of the XML
        /// rather than written empty.
        /// </summary>
        private resourcekey resourceKeyField;
        
        private string descriptionField;
        
        /// <summary>
        /// A value of 0 cannot be told apart from an absent value, which is why this field is
        /// paired with collectorIdSpecifiedField.
        /// </summary>
        private int collectorIdField;
        
        private bool collectorIdSpecifiedField;
        
        private string credentialInstanceIdField;
        
        private int monitoringIntervalField;
        
        private bool monitoringIntervalSpecifiedField;
        
        private int numberOfMetricsCollectedField;
        
        private bool numberOfMetricsCollectedSpecifiedField;
        
        private int numberOfResourcesCollectedField;
        
        private bool numberOfResourcesCollectedSpecifiedField;
        
        private System.DateTime lastHeartbeatField;
        
        private bool lastHeartbeatSpecifiedField;
        
        private System.DateTime lastCollectedField;
        
        private bool lastCollectedSpecifiedField;
        
        private string messageFromAdapterInstanceField;
        
        private certificate[] adaptercertificatesField;
        
        private linkTag[] linksField;
        
        private XmlElement[] AnyField;
        
        private string idField;
        
        private XmlAttribute[] AnyAttrField;
        
        public resourcekey resourceKey {
            get {
                return this.resourceKeyField;
            }
            set {
                this.resourceKeyField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <summary>
        /// Setting collectorId alone does not send it: collectorIdSpecified must also be true, or
        /// the serializer skips the element.
        /// </summary>
        public int collectorId {
            get {
                return this.collectorIdField;
            }
            set {
                this.collectorIdField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML; after a read, it is true only if a
        /// collectorId element was present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collectorIdSpecified {
            get {
                return this.collectorIdSpecifiedField;
            }
            set {
                this.collectorIdSpecifiedField = value;
            }
        }
        
        public string credentialInstanceId {
            get {
                return this.credentialInstanceIdField;
            }
            set {
                this.credentialInstanceIdField = value;
            }
        }
        
        /// <summary>
        /// Same pairing as collectorId: an interval of 0 is not written while
        /// monitoringIntervalSpecified is false, but it is written as 0 when the flag is true.
        /// </summary>
        public int monitoringInterval {
            get {
                return this.monitoringIntervalField;
            }
            set {
                this.monitoringIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool monitoringIntervalSpecified {
            get {
                return this.monitoringIntervalSpecifiedField;
            }
            set {
                this.monitoringIntervalSpecifiedField = value;
            }
        }
        
        public int numberOfMetricsCollected {
            get {
                return this.numberOfMetricsCollectedField;
            }
            set {
                this.numberOfMetricsCollectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfMetricsCollectedSpecified {
            get {
                return this.numberOfMetricsCollectedSpecifiedField;
            }
            set {
                this.numberOfMetricsCollectedSpecifiedField = value;
            }
        }
        
        public int numberOfResourcesCollected {
            get {
                return this.numberOfResourcesCollectedField;
            }
            set {
                this.numberOfResourcesCollectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfResourcesCollectedSpecified {
            get {
                return this.numberOfResourcesCollectedSpecifiedField;
            }
            set {
                this.numberOfResourcesCollectedSpecifiedField = value;
            }
        }
        
        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, and that value is never sent unless
        /// lastHeartbeatSpecified is true.
        /// </summary>
        public System.DateTime lastHeartbeat {
            get {
                return this.lastHeartbeatField;
            }
            set {
                this.lastHeartbeatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastHeartbeatSpecified {
            get {
                return this.lastHeartbeatSpecifiedField;
            }
            set {
                this.lastHeartbeatSpecifiedField = value;
            }
        }
        
        public System.DateTime lastCollected {
            get {
                return this.lastCollectedField;
            }
            set {
                this.lastCollectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastCollectedSpecified {
            get {
                return this.lastCollectedSpecifiedField;
            }
            set {
                this.lastCollectedSpecifiedField = value;
            }
        }
        
        public string messageFromAdapterInstance {
            get {
                return this.messageFromAdapterInstanceField;
            }
            set {
                this.messageFromAdapterInstanceField = value;
            }
        }
        
        /// <summary>
        /// Each certificate is written as its own adaptercertificates element directly under this
        /// one, so a null or empty array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adaptercertificates")]
        public certificate[] adaptercertificates {
            get {
                return this.adaptercertificatesField;
            }
            set {
                this.adaptercertificatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public linkTag[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        /// <summary>
        /// On a read, child elements that match no declared member are collected here, and they are
        /// written back out on a write.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
        /// <summary>
        /// id has no XmlAttribute marker, so it is serialized as a child element, not as an
        /// attribute.
        /// </summary>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Collects undeclared attributes of the element, so they are kept across a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public XmlAttribute[] AnyAttr {
            get {
                return this.AnyAttrField;
            }
            set {
                this.AnyAttrField = value;
            }
        }
    }
}
