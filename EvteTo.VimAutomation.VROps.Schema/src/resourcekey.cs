/*
 * Identifies a resource by its name, adapter kind key, resource kind key and a list of
 * resourceIdentifier entries, as XML read and written by XmlSerializer. The string members become
 * child elements and are omitted when null.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourcekey", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourcekey {
        
        /// <summary>
        /// Display name, which is kept separate from the identifying entries below.
        /// </summary>
        private string nameField;
        
        /// <summary>
        /// Both kind keys are plain strings. Nothing here checks that they exist or agree with each
        /// other.
        /// </summary>
        private string adapterKindKeyField;
        
        /// <summary>
        /// Written as the resourceKindKey element, next to adapterKindKey.
        /// </summary>
        private string resourceKindKeyField;
        
        private resourceIdentifier[] resourceIdentifiersField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string adapterKindKey {
            get {
                return this.adapterKindKeyField;
            }
            set {
                this.adapterKindKeyField = value;
            }
        }
        
        public string resourceKindKey {
            get {
                return this.resourceKindKeyField;
            }
            set {
                this.resourceKindKeyField = value;
            }
        }
        
        /// <summary>
        /// Each identifier is its own resourceIdentifiers element, plural even for a single item,
        /// placed directly under resourcekey with no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resourceIdentifiers")]
        public resourceIdentifier[] resourceIdentifiers {
            get {
                return this.resourceIdentifiersField;
            }
            set {
                this.resourceIdentifiersField = value;
            }
        }
    }
}
