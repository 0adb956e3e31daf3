/*
 * Describes one attribute of a resource type by key, unit and description, each a string child
 * element that is omitted when null. Inside resourceTypeAttributeList these objects appear under
 * the element name resourcekindattribute.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceTypeAttribute", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceTypeAttribute {
        
        /// <summary>
        /// The key is stored as given. Nothing here checks it for uniqueness across a list.
        /// </summary>
        private string keyField;
        
        /// <summary>
        /// The unit is plain text, so any conversion between units is left to callers.
        /// </summary>
        private string unitField;
        
        private string descriptionField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <summary>
        /// Free text with no length or content limits.
        /// </summary>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
