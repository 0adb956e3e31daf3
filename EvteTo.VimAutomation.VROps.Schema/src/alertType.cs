/*
 * Represents one alert type: an integer id, a name, a description and the subtypes under it.
 * alertTypes collects these objects into a two-level type and subtype list. alertDefinition stores
 * its own int type and subType, but nothing in this class links them to these ids.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertType", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertType {
        
        /// <summary>
        /// Like the subtype id, this int is always serialized and reads back as 0 when absent.
        /// </summary>
        private int idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private alertSubType[] subTypesField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        /// <summary>
        /// Subtypes are flattened subTypes elements directly inside the alertType element, kept in
        /// document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("subTypes")]
        public alertSubType[] subTypes {
            get {
                return this.subTypesField;
            }
            set {
                this.subTypesField = value;
            }
        }
    }
}
