/*
 * Describes a resource's status and state under one adapter instance as four optional string child
 * elements. XmlSerializer names each element after its property and omits it when the value is
 * null.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("resourceStatusState", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class resourceStatusState {
        
        /// <summary>
        /// Identifies the adapter instance the other three values belong to. It is kept as a plain
        /// string with no format check.
        /// </summary>
        private string adapterInstanceIdField;
        
        /// <summary>
        /// Status is a free string rather than an enum, so any value in the XML is accepted and no
        /// set of allowed values is enforced here.
        /// </summary>
        private string resourceStatusField;
        
        /// <summary>
        /// State is also a free string, stored as read, and is independent of resourceStatus in
        /// this class.
        /// </summary>
        private string resourceStateField;
        
        /// <summary>
        /// Accompanying text, which is null when the element is absent and then omitted again on
        /// write.
        /// </summary>
        private string statusMessageField;
        
        public string adapterInstanceId {
            get {
                return this.adapterInstanceIdField;
            }
            set {
                this.adapterInstanceIdField = value;
            }
        }
        
        public string resourceStatus {
            get {
                return this.resourceStatusField;
            }
            set {
                this.resourceStatusField = value;
            }
        }
        
        public string resourceState {
            get {
                return this.resourceStateField;
            }
            set {
                this.resourceStateField = value;
            }
        }
        
        public string statusMessage {
            get {
                return this.statusMessageField;
            }
            set {
                this.statusMessageField = value;
            }
        }
    }
}
