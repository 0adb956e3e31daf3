/*
 * Models one alert definition element for XmlSerializer. It holds identity and text fields, the
 * adapter and resource kind keys, integer cycle counts and type codes, and an array of states in
 * document order. Each property only stores and returns its backing field. Nothing ties the type
 * and subType codes to alertType or alertSubType ids; any matching is up to callers. Unknown child
 * elements and attributes are kept in Any and AnyAttr for round trips.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertDefinition", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertDefinition {
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string adapterKindKeyField;
        
        private string resourceKindKeyField;
        
        /// <summary>
        /// waitCycles and cancelCycles are ints with no Specified flag. They are always serialized,
        /// and they read back as 0 when absent. The class puts no range or sign limit on them.
        /// </summary>
        private int waitCyclesField;
        
        private int cancelCyclesField;
        
        /// <summary>
        /// type and subType are ints here, while alert stores its type and subType as strings.
        /// Copying values between the two classes needs an explicit conversion.
        /// </summary>
        private int typeField;
        
        private int subTypeField;
        
        /// <summary>
        /// Each state is written as a separate states element directly inside alertDefinition.
        /// Their order in the array follows the document.
        /// </summary>
        private alertDefinitionState[] statesField;
        
        /// <summary>
        /// Unmatched child elements and attributes are captured below so they are written back
        /// rather than lost.
        /// </summary>
        private XmlElement[] AnyField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string id {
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
        
        public int waitCycles {
            get {
                return this.waitCyclesField;
            }
            set {
                this.waitCyclesField = value;
            }
        }
        
        public int cancelCycles {
            get {
                return this.cancelCyclesField;
            }
            set {
                this.cancelCyclesField = value;
            }
        }
        
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public int subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("states")]
        public alertDefinitionState[] states {
            get {
                return this.statesField;
            }
            set {
                this.statesField = value;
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
