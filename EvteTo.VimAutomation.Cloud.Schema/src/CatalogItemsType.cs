namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CatalogItems", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class CatalogItemsType : VCloudExtensibleType {
        
        private ReferenceType[] catalogItemField;
        
        [System.Xml.Serialization.XmlElementAttribute("CatalogItem")]
        public ReferenceType[] CatalogItem {
            get {
                return this.catalogItemField;
            }
            set {
                this.catalogItemField = value;
            }
        }
    }
}
