/*
 * Binds one alert XML element to a plain object that XmlSerializer reads and writes. Every member
 * is a simple get/set over a backing field, with no checks or conversion. Scalar members map to
 * child elements of the same name in the schema namespace set by the class attributes. links is a
 * flattened repeated element. Any and AnyAttr keep unmatched content so it can survive a round
 * trip. Identifiers such as resourceId, ownerId and alertDefinitionId are plain strings that the
 * class never parses or validates.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Because the XmlRoot attribute sets IsNullable=false, the serializer never emits this root as
    /// an xsi:nil element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alert", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alert {
        
        /// <summary>
        /// Every string member is stored exactly as read. A missing element leaves its string null,
        /// and a null string is left out when the object is written.
        /// </summary>
        private string alertIdField;
        
        private string resourceIdField;
        
        private string alertLevelField;
        
        private string typeField;
        
        private string subTypeField;
        
        private string statusField;
        
        /// <summary>
        /// The four UTC times are longs with no Specified companion. The serializer therefore
        /// always writes them, and a time missing from the input stays 0. A stored 0 cannot tell an
        /// absent time from a real zero.
        /// </summary>
        private long startTimeUTCField;
        
        private long cancelTimeUTCField;
        
        private long updateTimeUTCField;
        
        private long suspendUntilTimeUTCField;
        
        private string controlStateField;
        
        private string statKeyField;
        
        private string ownerIdField;
        
        private string alertDefinitionIdField;
        
        private string alertDefinitionNameField;
        
        /// <summary>
        /// The @ prefix is C# verbatim-identifier syntax. The type, the member and the XML element
        /// are all named plainly extension.
        /// </summary>
        private @extension extensionField;
        
        private linkTag[] linksField;
        
        /// <summary>
        /// Collects child elements that match no declared member. Unknown elements are kept on read
        /// and written back instead of being dropped.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// Does the same for unmatched attributes on the alert element itself.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string alertId {
            get {
                return this.alertIdField;
            }
            set {
                this.alertIdField = value;
            }
        }
        
        public string resourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
        
        public string alertLevel {
            get {
                return this.alertLevelField;
            }
            set {
                this.alertLevelField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public long startTimeUTC {
            get {
                return this.startTimeUTCField;
            }
            set {
                this.startTimeUTCField = value;
            }
        }
        
        public long cancelTimeUTC {
            get {
                return this.cancelTimeUTCField;
            }
            set {
                this.cancelTimeUTCField = value;
            }
        }
        
        public long updateTimeUTC {
            get {
                return this.updateTimeUTCField;
            }
            set {
                this.updateTimeUTCField = value;
            }
        }
        
        public long suspendUntilTimeUTC {
            get {
                return this.suspendUntilTimeUTCField;
            }
            set {
                this.suspendUntilTimeUTCField = value;
            }
        }
        
        public string controlState {
            get {
                return this.controlStateField;
            }
            set {
                this.controlStateField = value;
            }
        }
        
        public string statKey {
            get {
                return this.statKeyField;
            }
            set {
                this.statKeyField = value;
            }
        }
        
        public string ownerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        public string alertDefinitionId {
            get {
                return this.alertDefinitionIdField;
            }
            set {
                this.alertDefinitionIdField = value;
            }
        }
        
        public string alertDefinitionName {
            get {
                return this.alertDefinitionNameField;
            }
            set {
                this.alertDefinitionNameField = value;
            }
        }
        
        public @extension @extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        /// <summary>
        /// Each link is written as its own links element directly inside alert. A null array writes
        /// no links elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public linkTag[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement[] Any {
            get {
                return this.AnyField;
            }
            set {
                this.AnyField = value;
            }
        }
        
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
