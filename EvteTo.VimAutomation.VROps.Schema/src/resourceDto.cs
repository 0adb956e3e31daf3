/*
 * Describes one resource for XmlSerializer: its key, description, health, status states, badges,
 * location, links, an extension object, a creation time and an identifier, with Any and AnyAttr
 * keeping unmapped XML. resourceDtoList holds an array of these under resource elements. Reference
 * members are omitted when null, while the double, bool and long members are always written.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceDto", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceDto {
        
        private string descriptionField;
        
        /// <summary>
        /// A nested resourcekey object, written as a resourceKey element; it stays null when that
        /// element is missing.
        /// </summary>
        private resourcekey resourceKeyField;
        
        private string credentialInstanceIdField;
        
        /// <summary>
        /// A nested object written as a geoLocation element, and omitted when null.
        /// </summary>
        private geoLocation geoLocationField;
        
        /// <summary>
        /// Flattened: each state is its own resourceStatusStates element directly under the
        /// resource, so the element name is plural even for a single item. If no such elements are
        /// present, the array stays null.
        /// </summary>
        private resourceStatusState[] resourceStatusStatesField;
        
        /// <summary>
        /// Kept as free text; nothing here ties it to resourceHealthValue.
        /// </summary>
        private string resourceHealthField;
        
        /// <summary>
        /// A double with no Specified companion, so it is always written. An unset value goes out
        /// as 0, and a missing element reads back as 0 rather than as unknown.
        /// </summary>
        private double resourceHealthValueField;
        
        /// <summary>
        /// Likewise always written; an unset flag goes out as false.
        /// </summary>
        private bool dtEnabledField;
        
        /// <summary>
        /// Each badge becomes a separate badges element, with no wrapper around them.
        /// </summary>
        private badge[] badgesField;
        
        /// <summary>
        /// The @ prefix is not part of the name, so the element is written as extension.
        /// </summary>
        private @extension extensionField;
        
        private linkTag[] linksField;
        
        /// <summary>
        /// Catches child elements that no named member claims.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// A long that is always written, so an unset time goes out as 0. No unit or epoch is
        /// applied here; the number passes through as read.
        /// </summary>
        private long creationTimeField;
        
        /// <summary>
        /// No XmlAttribute marker is present, so identifier is mapped to a child element.
        /// </summary>
        private string identifierField;
        
        /// <summary>
        /// Receives every attribute on the resource element.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public resourcekey resourceKey {
            get {
                return this.resourceKeyField;
            }
            set {
                this.resourceKeyField = value;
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
        
        public geoLocation geoLocation {
            get {
                return this.geoLocationField;
            }
            set {
                this.geoLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resourceStatusStates")]
        public resourceStatusState[] resourceStatusStates {
            get {
                return this.resourceStatusStatesField;
            }
            set {
                this.resourceStatusStatesField = value;
            }
        }
        
        public string resourceHealth {
            get {
                return this.resourceHealthField;
            }
            set {
                this.resourceHealthField = value;
            }
        }
        
        public double resourceHealthValue {
            get {
                return this.resourceHealthValueField;
            }
            set {
                this.resourceHealthValueField = value;
            }
        }
        
        public bool dtEnabled {
            get {
                return this.dtEnabledField;
            }
            set {
                this.dtEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("badges")]
        public badge[] badges {
            get {
                return this.badgesField;
            }
            set {
                this.badgesField = value;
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
        
        public long creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        public string identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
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
