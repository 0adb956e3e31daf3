/*
 * Maps the symptomDefinition XML element, in the namespace set on the type, to and from objects
 * through XmlSerializer. It adds name, state, id, adapter and resource kind keys and two cycle
 * counts to the members inherited from resource. Each public read/write property becomes a child
 * element named after the property, and state nests a full symptomState element. Any and AnyAttr
 * collect child elements and attributes that match no other member, so unmodelled content survives
 * reading an instance and writing it back.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("symptomDefinition", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class symptomDefinition : resource {
        
        private string nameField;
        
        /// <summary>
        /// Written as a nested state element using symptomState's own mapping. When null,
        /// XmlSerializer leaves the element out on write.
        /// </summary>
        private symptomState stateField;
        
        private XmlElement[] AnyField;
        
        private string idField;
        
        private string adapterKindKeyField;
        
        private string resourceKindKeyField;
        
        /// <summary>
        /// This value-type count has no Specified companion, so it is always written, as 0 when
        /// never set. A document lacking the element reads back as 0, so absent and zero cannot be
        /// told apart; cancelCycles below behaves the same way.
        /// </summary>
        private int waitCyclesField;
        
        private int cancelCyclesField;
        
        private XmlAttribute[] AnyAttrField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public symptomState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <summary>
        /// During deserialization, each child element that no named member claims is placed here.
        /// On serialization these elements are written back out, so code that edits an instance
        /// keeps extension content it does not model.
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
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        /// <summary>
        /// Collects attributes on the symptomDefinition element that match no member and writes
        /// them back on serialization; null writes none.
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
