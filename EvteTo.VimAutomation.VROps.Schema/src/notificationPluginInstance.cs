/*
 * Describes one notification plugin instance: type and plugin ids, a name and description, an
 * enabled flag, configuration pairs, certificates and a version. XmlSerializer maps the named
 * members to child elements. Any other child element goes to Any and any other attribute to
 * AnyAttr, so they survive a round trip. enabled is optional through enabledSpecified, while
 * version is written every time. notificationPluginInstances wraps a sequence of these.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("notificationPluginInstance", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class notificationPluginInstance {
        
        /// <summary>
        /// Null strings here and in the next three members are left out of the output.
        /// </summary>
        private string pluginTypeIdField;
        
        private string pluginIdField;
        
        private string nameField;
        
        private string descriptionField;
        
        /// <summary>
        /// It is written only when enabledSpecified is true. Setting enabled to true alone sends
        /// nothing, so both must be set.
        /// </summary>
        private bool enabledField;
        
        /// <summary>
        /// Set to true by the reader when an enabled element is present. It gates writing enabled,
        /// following the XmlSerializer Specified pattern.
        /// </summary>
        private bool enabledSpecifiedField;
        
        /// <summary>
        /// Each entry becomes its own configValues element holding a name and value. For example,
        /// three settings produce three sibling configValues elements with no wrapper.
        /// </summary>
        private namevalue[] configValuesField;
        
        /// <summary>
        /// Each certificate is written as a certificates element whose content comes from that
        /// certificate's raw Any and AnyAttr arrays.
        /// </summary>
        private certificate[] certificatesField;
        
        /// <summary>
        /// Collects only child elements that none of the named members claim.
        /// </summary>
        private XmlElement[] AnyField;
        
        /// <summary>
        /// It has no Specified companion, so it is always written. An unset instance sends version
        /// 0.
        /// </summary>
        private long versionField;
        
        /// <summary>
        /// Holds unmatched attributes of the instance element for the next write.
        /// </summary>
        private XmlAttribute[] AnyAttrField;
        
        public string pluginTypeId {
            get {
                return this.pluginTypeIdField;
            }
            set {
                this.pluginTypeIdField = value;
            }
        }
        
        public string pluginId {
            get {
                return this.pluginIdField;
            }
            set {
                this.pluginIdField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledSpecifiedField;
            }
            set {
                this.enabledSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("configValues")]
        public namevalue[] configValues {
            get {
                return this.configValuesField;
            }
            set {
                this.configValuesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("certificates")]
        public certificate[] certificates {
            get {
                return this.certificatesField;
            }
            set {
                this.certificatesField = value;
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
        
        public long version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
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
