namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData")]
    [System.Xml.Serialization.XmlRootAttribute("RASD", Namespace="http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData", IsNullable=false)]
    public class RASD_Type {
        
        private cimString allocationUnitsField;
        
        private cimString resourceTypeField;
        
        private cimUnsignedLong virtualQuantityField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public cimString AllocationUnits {
            get {
                return this.allocationUnitsField;
            }
            set {
                this.allocationUnitsField = value;
            }
        }
        
        public cimString ResourceType {
            get {
                return this.resourceTypeField;
            }
            set {
                this.resourceTypeField = value;
            }
        }
        
        public cimUnsignedLong VirtualQuantity {
            get {
                return this.virtualQuantityField;
            }
            set {
                this.virtualQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
